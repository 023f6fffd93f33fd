/*
 * Runs a single-scene walking game in Unity. Each frame it shows the elapsed time and samples the
 * frame rate once per second into a slow-route percentage. It also keeps three avatar objects
 * aligned in position, rotation and counters, switches view and terrain/light/water quality on
 * number keys, and shows key-hint canvases during the opening stage. Progress lives in
 * contaNivelJogo: Update reads it, and OnTriggerEnter advances it as the player touches tagged
 * lilies, a parachute, bamboo and plate pieces, and a cubes-and-sticks object. Start puts every
 * referenced object in its opening state only while INICIO_JOGO is active, and every public
 * reference must be assigned for these calls to succeed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Update fetches a ControloJogador from each of tag_avatar_1..3 and writes that instance's private
/// fields directly, which C# allows inside the same class.
/// </summary>
public class ControloJogador : MonoBehaviour
{

    //cena principal
    
    float deltaTime = 0.0f;
    /// <summary>
    /// Shown while the sampled frame rate is under 10 and hidden otherwise, only until
    /// contaNivelJogo reaches 8.
    /// </summary>
    public GameObject AvisoDeLentidao;
    /// <summary>
    /// Percentage of once-per-second samples that were not counted as fast; only Update computes
    /// it.
    /// </summary>
    float IndiceDePerfornance;
    public Text IndiceDePerfornance_txt;
    /// <summary>
    /// Kept as float so the percentage division stays fractional: with 4 samples and 1 fast, (4 -
    /// 1) / 4 * 100 gives 75 rather than the 0 an integer division would yield.
    /// </summary>
    float ContagemFPS_Total;
    float ContagemFPS_Lento;
    float ContagemFPS_Rapido;

     //objetos de jogo
    public GameObject INICIO_JOGO;

    /// <summary>
    /// Three view modes, each an avatar plus camera pair; Start and keys 1 to 3 always leave
    /// exactly one pair active.
    /// </summary>
    public GameObject primeiraPessoa;
    public GameObject primeiraPessoaCam;
    public GameObject terceiraPessoa;
    public GameObject terceiraPessoaCam;
    public GameObject terceiraPessoa1;
    public GameObject terceiraPessoaCam1;

    /// <summary>
    /// These buttons mirror the current quality set: key 4 shows BotaoLowRes, key 5 and Start show
    /// BotaoHighRes.
    /// </summary>
    public GameObject BotaoHighRes;
    public GameObject BotaoLowRes;

    public GameObject Terreno_HighRes;
    public GameObject Terreno_LowRes;

    public GameObject Luz_HighRes;
    public GameObject Luz_LowRes;

    public GameObject Agua_HighRes;
    public GameObject Agua_LowRes;

    /// <summary>
    /// Hidden in Start and not touched again in this class.
    /// </summary>
    public GameObject Obj_NaoOriginais;

    /// <summary>
    /// The lilies unlock in a chain. Lirio_1 is active at Start, and Lirio_1_tag enables Lirio_2.
    /// The parachute enables Lirio_3, Lirio_3_tag enables Lirio_4, bridge completion enables
    /// Lirio_5, and Lirio_5_tag enables Lirio_6.
    /// </summary>
    public GameObject Lirio_1;
    public GameObject Lirio_2;
    public GameObject Lirio_3;
    public GameObject Lirio_4;
    public GameObject Lirio_5;
    public GameObject Lirio_6;
  

    /// <summary>
    /// Bridge hint canvases, revealed in groups as bamboo pieces are touched: 3, 2, 2, 2, 2 and 4
    /// canvases for bamboo01 to bamboo06, for 15 in total.
    /// </summary>
    public GameObject canvas_pau_01;
    public GameObject canvas_pau_02;
    public GameObject canvas_pau_03;
    public GameObject canvas_pau_04;
    public GameObject canvas_pau_05;
    public GameObject canvas_pau_06;
    public GameObject canvas_pau_07;
    public GameObject canvas_pau_08;
    public GameObject canvas_pau_09;
    public GameObject canvas_pau_10;
    public GameObject canvas_pau_11;
    public GameObject canvas_pau_12;
    public GameObject canvas_pau_13;
    public GameObject canvas_pau_14;
    public GameObject canvas_pau_15;

    /// <summary>
    /// One hint canvas per plate. tag_ponteAutosustentada also serves as the flag that the bridge
    /// was already completed once.
    /// </summary>
    public GameObject canvas_chapa01;
    public GameObject canvas_chapa02;
    public GameObject canvas_chapa03;
    public GameObject tag_ponteAutosustentada;

    /// <summary>
    /// The nine plate and bamboo pieces make up the bridge, and their colliders are made solid in
    /// Start and turned into triggers by Lirio_4_tag. cubosEPaus stays solid until Lirio_6_tag.
    /// </summary>
    public GameObject cubosEPaus;
    public GameObject chapa01;
    public GameObject chapa02;
    public GameObject chapa03;

    public GameObject bamboo01;
    public GameObject bamboo02;
    public GameObject bamboo03;
    public GameObject bamboo04;
    public GameObject bamboo05;
    public GameObject bamboo06;
    /// <summary>
    /// Only hidden in Start in this class.
    /// </summary>
    public GameObject paus_animacao;

    //objetos de jogo tag_canva
    public GameObject tag_canva_lirio1_cor;
    /// <summary>
    /// Colour markers for lilies 1 to 6; each lily trigger hides the previous marker and shows its
    /// own, so normally only one is visible.
    /// </summary>
    public GameObject tag_canva_lirio2_cor;
    public GameObject tag_canva_lirio3_cor;
    public GameObject tag_canva_lirio4_cor;
    public GameObject tag_canva_lirio5_cor;
    public GameObject tag_canva_lirio6_cor;
    /// <summary>
    /// Movement-key, mouse and space hint canvases, driven by key state only while contaNivelJogo
    /// is 1.
    /// </summary>
    public GameObject tag_canva_letraA;
    public GameObject tag_canva_letraD;
    public GameObject tag_canva_letraS;
    public GameObject tag_canva_letraW;
    public GameObject tag_canva_rato;
    public GameObject tag_canva_teclaSPACE;

    /// <summary>
    /// tag_paraquedas is enabled on touching the parachute. The three avatar roots follow whichever
    /// one is active when Update synchronises them.
    /// </summary>
    public GameObject tag_paraquedas;
    public GameObject tag_avatar_1;
    public GameObject tag_avatar_2;
    public GameObject tag_avatar_3;
    /// <summary>
    /// Stage counter from 0 to 8. Case 0 in Update moves it to 1 on the first frame, triggers raise
    /// it further, and reaching 8 stops frame-rate sampling.
    /// </summary>
    int contaNivelJogo = 0;
    int contaPausCubosSolidos;

    /// <summary>
    /// Flow chart panels are enabled one per stage as progress is made and are not turned off again
    /// after Start.
    /// </summary>
    public GameObject flowChart_00;
    public GameObject flowChart_01;
    public GameObject flowChart_02;
    public GameObject flowChart_03;
    public GameObject flowChart_04;
    public GameObject flowChart_05;
    public GameObject flowChart_07;
    public GameObject flowChart_08;

    /// <summary>
    /// Screens and shapes hidden at Start and shown by the parachute, Lirio_5, bridge completion
    /// and cubes-and-sticks events.
    /// </summary>
    public GameObject TelaPerspetiva;
    public GameObject TelaParaquedas;
    public GameObject TelaPonte;
    public GameObject TelaGeometricos;
    public GameObject GeometricoCubo;
    public GameObject GeometricoPiramide;
    /// <summary>
    /// tempo_de_jogo shows the running time each frame; tempo_de_jogo_feito gets a copy of it when
    /// Lirio_2 or Lirio_3 is reached.
    /// </summary>
    public Text tempo_de_jogo;
    public Text tempo_de_jogo_feito;

    //var para estabelecer a uniformidade entre avatares
    private int nextUpdate = 1;
    //Inicio 
    void Start()
    {
        //Se o botao de inicio estiver ativo/arranque do jogo
        if (INICIO_JOGO.activeSelf == true)
        {
            // The opening view is the pair that key 2 also selects, with the high-quality terrain,
            // light and water.
            primeiraPessoa.SetActive(false);
            primeiraPessoaCam.SetActive(false);
            terceiraPessoa.SetActive(true);
            terceiraPessoaCam.SetActive(true);
            terceiraPessoa1.SetActive(false);
            terceiraPessoaCam1.SetActive(false);

            BotaoHighRes.SetActive(true);
            BotaoLowRes.SetActive(false);

            Terreno_LowRes.SetActive(false);
            Terreno_HighRes.SetActive(true);
            Luz_LowRes.SetActive(false);
            Luz_HighRes.SetActive(true);
            Agua_LowRes.SetActive(false);
            Agua_HighRes.SetActive(true);
        Debug.Log("Unity Win StandAlone");
                   
            // Stage 0 makes the first Update show flowChart_00 and advance to stage 1.
            contaNivelJogo = 0;

            Obj_NaoOriginais.SetActive(false);

            canvas_pau_01.SetActive(false);
            canvas_pau_02.SetActive(false);
            canvas_pau_03.SetActive(false);
            canvas_pau_04.SetActive(false);
            canvas_pau_05.SetActive(false);
            canvas_pau_06.SetActive(false);
            canvas_pau_07.SetActive(false);
            canvas_pau_08.SetActive(false);
            canvas_pau_09.SetActive(false);
            canvas_pau_10.SetActive(false);
            canvas_pau_11.SetActive(false);
            canvas_pau_12.SetActive(false);
            canvas_pau_13.SetActive(false);
            canvas_pau_14.SetActive(false);
            canvas_pau_15.SetActive(false);

            canvas_chapa01.SetActive(false);
            canvas_chapa02.SetActive(false);
            canvas_chapa03.SetActive(false);
            tag_ponteAutosustentada.SetActive(false);

            // Only the first lily is visible, so the chain of lily triggers starts there.
            Lirio_1.SetActive(true);
            Lirio_2.SetActive(false);
            Lirio_3.SetActive(false);
            Lirio_4.SetActive(false);
            Lirio_5.SetActive(false);
            Lirio_6.SetActive(false);
            AvisoDeLentidao.SetActive(false);
            // Resetting the counters keeps the slow-route percentage based only on samples taken
            // after this start.
            ContagemFPS_Total = 0;
            ContagemFPS_Lento = 0;
            ContagemFPS_Rapido = 0;
            IndiceDePerfornance = 0;


            tag_canva_lirio1_cor.SetActive(false);
            tag_canva_lirio2_cor.SetActive(false);
            tag_canva_lirio3_cor.SetActive(false);
            tag_canva_lirio4_cor.SetActive(false);
            tag_canva_lirio5_cor.SetActive(false);
            tag_canva_lirio6_cor.SetActive(false);

            tag_canva_letraA.SetActive(false);
            tag_canva_letraD.SetActive(false);
            tag_canva_letraS.SetActive(false);
            tag_canva_letraW.SetActive(false);
            tag_canva_rato.SetActive(false);
            tag_canva_teclaSPACE.SetActive(false);

            paus_animacao.SetActive(false);

            // Only the first flow chart is visible; the others appear as stages are reached.
            flowChart_00.SetActive(true);
            flowChart_01.SetActive(false);
            flowChart_02.SetActive(false);
            flowChart_03.SetActive(false);
            flowChart_04.SetActive(false);
            flowChart_05.SetActive(false);
            flowChart_07.SetActive(false);
            flowChart_08.SetActive(false);

            TelaPerspetiva.SetActive(false);
            TelaParaquedas.SetActive(false);
            TelaPonte.SetActive(false);
            TelaGeometricos.SetActive(false);
            GeometricoCubo.SetActive(false);
            GeometricoPiramide.SetActive(false);

            // Non-trigger colliders make the bridge pieces and cubosEPaus physical obstacles, so
            // touching them fires no OnTriggerEnter until later stages switch them to triggers.
            BoxCollider box = cubosEPaus.gameObject.GetComponent<BoxCollider>();
            BoxCollider box1 = chapa01.gameObject.GetComponent<BoxCollider>();
            BoxCollider box2 = chapa02.gameObject.GetComponent<BoxCollider>();
            BoxCollider box3 = chapa03.gameObject.GetComponent<BoxCollider>();
            BoxCollider box4 = bamboo01.gameObject.GetComponent<BoxCollider>();
            BoxCollider box5 = bamboo02.gameObject.GetComponent<BoxCollider>();
            BoxCollider box6 = bamboo03.gameObject.GetComponent<BoxCollider>();
            BoxCollider box7 = bamboo04.gameObject.GetComponent<BoxCollider>();
            BoxCollider box8 = bamboo05.gameObject.GetComponent<BoxCollider>();
            BoxCollider box9 = bamboo06.gameObject.GetComponent<BoxCollider>();

            // Each box already is the BoxCollider of that object, so fetching it again through
            // gameObject returns the same component.
            box.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            box1.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            box2.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            box3.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            box4.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            box5.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            box6.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            box7.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            box8.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            box9.gameObject.GetComponent<BoxCollider>().isTrigger = false;

            // Turning INICIO_JOGO off means any later Start that checks the same object finds it
            // inactive and skips all of this setup.
            INICIO_JOGO.SetActive(false);
        }
    }
    //Durante a execução
    void Update()
    {
        // Format "0." rounds to whole seconds: Time.time 12.6 shows "13 s".
        tempo_de_jogo.text = Time.time.ToString("0.") + " s";
        // Throttles sampling to at most once per whole second. At Time.time 3.4 the next sample
        // waits until 4.0, because nextUpdate becomes floor(3.4) + 1 = 4.
        if (Time.time >= nextUpdate)
        {
            // Change the next update (current second+1)
            nextUpdate = Mathf.FloorToInt(Time.time) + 1;
            // Moves the stored frame time 10% of the way toward this frame's delta. From 0 with a
            // 0.02 s frame it becomes 0.002, so fps reads 500 until later samples pull it closer.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
            float fps = 1.0f / deltaTime;

            // Sampling stops once tag_CubosEPaus sets stage 8, so the percentage freezes at its
            // final value.
            if (contaNivelJogo < 8)
            {
                ContagemFPS_Total = ContagemFPS_Total + 1;
                // A sample under 10 fps counts as slow and shows the warning; anything at 10 or
                // above counts as fast and hides it.
                if (fps < 10)
                {
                    AvisoDeLentidao.SetActive(true);
                    ContagemFPS_Lento = ContagemFPS_Lento + 1;
                }
                else
                {
                    AvisoDeLentidao.SetActive(false);
                    ContagemFPS_Rapido = ContagemFPS_Rapido + 1;
                }
                // Total is at least 1 here because it was just incremented. For example, 20
                // samples with 15 fast give (20 - 15) / 20 * 100 = 25, shown as "25% do percurso
                // lento".
                IndiceDePerfornance = (ContagemFPS_Total - ContagemFPS_Rapido) / ContagemFPS_Total * 100;
                IndiceDePerfornance_txt.text = IndiceDePerfornance.ToString("0.") + "% do percurso lento";
            }
        }

        Transform AvatarOne_Transform;
        Transform AvatarTwo_Transform;
        Transform AvatarThree_Transform;
        ControloJogador AvatarOne;
        ControloJogador AvatarTwo;
        ControloJogador AvatarThree;

        // Transforms and controllers of all three avatars are fetched every frame so the active
        // one can overwrite the other two.
        AvatarOne_Transform = tag_avatar_1.gameObject.GetComponent<Transform>();
        AvatarTwo_Transform = tag_avatar_2.gameObject.GetComponent<Transform>();
        AvatarThree_Transform = tag_avatar_3.gameObject.GetComponent<Transform>();

        AvatarOne = tag_avatar_1.gameObject.GetComponent<ControloJogador>();
        AvatarTwo = tag_avatar_2.gameObject.GetComponent<ControloJogador>();
        AvatarThree = tag_avatar_3.gameObject.GetComponent<ControloJogador>();

        //sinconizar avatares UM
        if (tag_avatar_1.activeSelf == true)
        {
            // Whichever avatar is active leads: the others take its position, rotation, percentage
            // text reference and total and fast counts. If several are active, the last block to
            // run wins.
            AvatarTwo_Transform.position = AvatarOne_Transform.position;
            AvatarThree_Transform.position = AvatarOne_Transform.position;
         
            AvatarTwo_Transform.rotation = AvatarOne_Transform.rotation;
            AvatarThree_Transform.rotation = AvatarOne_Transform.rotation;

            AvatarTwo.IndiceDePerfornance_txt = AvatarOne.IndiceDePerfornance_txt;
            AvatarThree.IndiceDePerfornance_txt = AvatarOne.IndiceDePerfornance_txt;
            AvatarTwo.ContagemFPS_Total = AvatarOne.ContagemFPS_Total;
            AvatarThree.ContagemFPS_Total = AvatarOne.ContagemFPS_Total;
            AvatarTwo.ContagemFPS_Rapido = AvatarOne.ContagemFPS_Rapido;
            AvatarThree.ContagemFPS_Rapido = AvatarOne.ContagemFPS_Rapido;
        }
        //sinconizar avatares DOIS
        if (tag_avatar_2.activeSelf == true)
        {
            // Same copy with avatar two as the source.
            AvatarOne_Transform.position = AvatarTwo_Transform.position;
            AvatarThree_Transform.position = AvatarTwo_Transform.position;

            AvatarOne_Transform.rotation = AvatarTwo_Transform.rotation;
            AvatarThree_Transform.rotation = AvatarTwo_Transform.rotation;

            AvatarOne.IndiceDePerfornance_txt = AvatarTwo.IndiceDePerfornance_txt;
            AvatarThree.IndiceDePerfornance_txt = AvatarTwo.IndiceDePerfornance_txt;
            AvatarOne.ContagemFPS_Total = AvatarTwo.ContagemFPS_Total;
            AvatarThree.ContagemFPS_Total = AvatarTwo.ContagemFPS_Total;
            AvatarOne.ContagemFPS_Rapido = AvatarTwo.ContagemFPS_Rapido;
            AvatarThree.ContagemFPS_Rapido = AvatarTwo.ContagemFPS_Rapido;
        }
        //sinconizar avatares TRÊS
        if (tag_avatar_3.activeSelf == true)
        {
            // Same copy with avatar three as the source; it runs last, so it overrides the earlier
            // blocks when several avatars are active.
            AvatarOne_Transform.position = AvatarThree_Transform.position;
            AvatarTwo_Transform.position = AvatarThree_Transform.position;

            AvatarOne_Transform.rotation = AvatarThree_Transform.rotation;
            AvatarTwo_Transform.rotation = AvatarThree_Transform.rotation;

            AvatarOne.IndiceDePerfornance_txt = AvatarThree.IndiceDePerfornance_txt;
            AvatarTwo.IndiceDePerfornance_txt = AvatarThree.IndiceDePerfornance_txt;
            AvatarOne.ContagemFPS_Total = AvatarThree.ContagemFPS_Total;
            AvatarTwo.ContagemFPS_Total = AvatarThree.ContagemFPS_Total;
            AvatarOne.ContagemFPS_Rapido = AvatarThree.ContagemFPS_Rapido;
            AvatarTwo.ContagemFPS_Rapido = AvatarThree.ContagemFPS_Rapido;
        }

        // On the frame a key goes down, both GetKeyDown and GetKey are true. On the frame it is
        // released, only GetKeyUp is true, which is why the hint code below tests them in that
        // order.
        bool TesteInput_Letra_A_ponto1 = Input.GetKeyDown(KeyCode.A);     //        Carrega e solta esta tecla uma vez
        bool TesteInput_Letra_A_ponto2 = Input.GetKey(KeyCode.A);         //...... Carregas nesta tecla continuativamente
        bool TesteInput_Letra_A_ponto3 = Input.GetKeyUp(KeyCode.A);       //        Carregavas nesta tecla e soltaste-a

        bool TesteInput_Letra_D_ponto1 = Input.GetKeyDown(KeyCode.D);     //        Carrega e solta esta tecla uma vez
        bool TesteInput_Letra_D_ponto2 = Input.GetKey(KeyCode.D);         //...... Carregas nesta tecla continuativamente
        bool TesteInput_Letra_D_ponto3 = Input.GetKeyUp(KeyCode.D);       //        Carregavas nesta tecla e soltaste-a

        bool TesteInput_Letra_S_ponto1 = Input.GetKeyDown(KeyCode.S);     //        Carrega e solta esta tecla uma vez
        bool TesteInput_Letra_S_ponto2 = Input.GetKey(KeyCode.S);         //...... Carregas nesta tecla continuativamente
        bool TesteInput_Letra_S_ponto3 = Input.GetKeyUp(KeyCode.S);       //        Carregavas nesta tecla e soltaste-a

        bool TesteInput_Letra_W_ponto1 = Input.GetKeyDown(KeyCode.W);     //        Carrega e solta esta tecla uma vez
        bool TesteInput_Letra_W_ponto2 = Input.GetKey(KeyCode.W);         //...... Carregas nesta tecla continuativamente
        bool TesteInput_Letra_W_ponto3 = Input.GetKeyUp(KeyCode.W);       //        Carregavas nesta tecla e soltaste-a

        bool TesteInput_Letra_SPACE_ponto1 = Input.GetKeyDown(KeyCode.Space);     //        Carrega e solta esta tecla uma vez
        bool TesteInput_Letra_SPACE_ponto2 = Input.GetKey(KeyCode.Space);         //...... Carregas nesta tecla continuativamente
        bool TesteInput_Letra_SPACE_ponto3 = Input.GetKeyUp(KeyCode.Space);       //        Carregavas nesta tecla e soltaste-a
       
        
     

        //Interações

        // Press the key
        if (Input.GetKey("1"))
        {
            // GetKey repeats this every frame the key is held. If several of keys 1 to 3 are held,
            // the last matching block decides the view, so 3 beats 1.
            Debug.Log("A usar o Avatar na primeira pessoa");
            primeiraPessoa.SetActive(true);
            primeiraPessoaCam.SetActive(true);
            terceiraPessoa.SetActive(false);
            terceiraPessoaCam.SetActive(false);
            terceiraPessoa1.SetActive(false);
            terceiraPessoaCam1.SetActive(false);
        }
        if (Input.GetKey("2"))
        {
            Debug.Log("A usar o Avatar na terceira pessoa com zoom");
            primeiraPessoa.SetActive(false);
            primeiraPessoaCam.SetActive(false);
            terceiraPessoa.SetActive(true);
            terceiraPessoaCam.SetActive(true);
            terceiraPessoa1.SetActive(false);
            terceiraPessoaCam1.SetActive(false);
        }
        if (Input.GetKey("3"))
        {
            Debug.Log("A usar o Avatar na terceira pessoa com auto direct");
            primeiraPessoa.SetActive(false);
            primeiraPessoaCam.SetActive(false);
            terceiraPessoa.SetActive(false);
            terceiraPessoaCam.SetActive(false);
            terceiraPessoa1.SetActive(true);
            terceiraPessoaCam1.SetActive(true);
        }
        // The low-quality option turns on the low-resolution terrain, light and water.
        // Key 5 restores the high-resolution set.
        if (Input.GetKey("4"))
        {
            // Held keys reapply the set each frame; with 4 and 5 held together, key 5 runs later
            // and leaves high quality active.
            BotaoHighRes.SetActive(false);
            BotaoLowRes.SetActive(true);
            
            Terreno_LowRes.SetActive(true);
            Terreno_HighRes.SetActive(false);
            Luz_LowRes.SetActive(true);
            Luz_HighRes.SetActive(false);
            Agua_LowRes.SetActive(true);
            Agua_HighRes.SetActive(false);
        }
        if (Input.GetKey("5"))
        {
            BotaoHighRes.SetActive(true);
            BotaoLowRes.SetActive(false);

            Terreno_LowRes.SetActive(false);
            Terreno_HighRes.SetActive(true);
            Luz_LowRes.SetActive(false);
            Luz_HighRes.SetActive(true);
            Agua_LowRes.SetActive(false);
            Agua_HighRes.SetActive(true);
        }
        // Only stages 0, 1 and 2 do per-frame work; stages 3 to 7 change state only through
        // OnTriggerEnter.
        switch (contaNivelJogo)
        {
            case 0:
                {
                    tag_canva_letraA.SetActive(false);
                    tag_canva_letraD.SetActive(false);
                    tag_canva_letraS.SetActive(false);
                    tag_canva_letraW.SetActive(false);

                   

                    // Stage 0 lasts a single frame: it clears the letter hints, shows flowChart_00
                    // and moves straight to stage 1.
                    flowChart_00.SetActive(true);
                                       
                    contaNivelJogo = 1;
                    break;
                }

            case 1: // Espera pelo utilizador entrar no nivel 2 ficar posicionado para ver os textos da 3D WORLD
                {
                    // Pressing a letter shows only its hint and hides the other letters and the
                    // mouse; holding keeps it shown. Releasing hides it and shows the mouse hint.
                    if (TesteInput_Letra_A_ponto1 == true) //solto A
                    {
                        tag_canva_letraA.SetActive(true);
                        tag_canva_letraD.SetActive(false);
                        tag_canva_letraS.SetActive(false);
                        tag_canva_letraW.SetActive(false);
                        tag_canva_rato.SetActive(false);
                    }
                    else if (TesteInput_Letra_A_ponto2 == true)                                //carrego em A
                    {
                        tag_canva_letraA.SetActive(true);
                    }
                    else if (TesteInput_Letra_A_ponto3 == true)
                    {
                        tag_canva_letraA.SetActive(false);
                        tag_canva_rato.SetActive(true);
                    }

                    // Each letter is tested on its own, so pressing two letters in one frame
                    // leaves the hint of the later-tested letter (A, D, S, W order) visible.
                    if (TesteInput_Letra_D_ponto1 == true) //solto D
                    {
                        tag_canva_letraA.SetActive(false);
                        tag_canva_letraD.SetActive(true);
                        tag_canva_letraS.SetActive(false);
                        tag_canva_letraW.SetActive(false);
                        tag_canva_rato.SetActive(false);
                    }
                    else if (TesteInput_Letra_D_ponto2 == true)                                //carrego em D
                    {
                        tag_canva_letraD.SetActive(true);
                    }
                    else if (TesteInput_Letra_D_ponto3 == true)
                    {
                        tag_canva_letraD.SetActive(false);
                        tag_canva_rato.SetActive(true);
                    }

                    if (TesteInput_Letra_S_ponto1 == true) //solto S
                    {
                        tag_canva_letraA.SetActive(false);
                        tag_canva_letraD.SetActive(false);
                        tag_canva_letraS.SetActive(true);
                        tag_canva_letraW.SetActive(false);
                        tag_canva_rato.SetActive(false);
                    }
                    else if (TesteInput_Letra_S_ponto2 == true)                                //carrego em S
                    {
                        tag_canva_letraS.SetActive(true);
                    }
                    else if (TesteInput_Letra_S_ponto3 == true)
                    {
                        tag_canva_letraS.SetActive(false);
                        tag_canva_rato.SetActive(true);
                    }

                    if (TesteInput_Letra_W_ponto1 == true) //solto W
                    {
                        tag_canva_letraA.SetActive(false);
                        tag_canva_letraD.SetActive(false);
                        tag_canva_letraS.SetActive(false);
                        tag_canva_letraW.SetActive(true);
                        tag_canva_rato.SetActive(false);
                    }
                    else if (TesteInput_Letra_W_ponto2 == true)                                //carrego em W
                    {
                        tag_canva_letraW.SetActive(true);
                    }
                    else if (TesteInput_Letra_W_ponto3 == true)
                    {
                        tag_canva_letraW.SetActive(false);
                        tag_canva_rato.SetActive(true);
                    }

                    // Space shows its hint without hiding the letter hints, unlike the letter
                    // keys.
                    if (TesteInput_Letra_SPACE_ponto1 == true) //solto SPACE
                    {
                        tag_canva_teclaSPACE.SetActive(true);
                        tag_canva_rato.SetActive(false);
                    }
                    else if (TesteInput_Letra_SPACE_ponto2 == true)                                //carrego em SPACE
                    {
                        tag_canva_teclaSPACE.SetActive(true);
                    }
                    else if (TesteInput_Letra_SPACE_ponto3 == true)
                    {
                        tag_canva_teclaSPACE.SetActive(false);
                        tag_canva_rato.SetActive(true);
                    }

                    break;
                }
            case 2: //primeiro lirio entrámos em nivel 2
                {


                    // Re-enabled every frame while in stage 2; the panel is first shown by the
                    // Lirio_1_tag trigger setting this stage.
                    flowChart_01.SetActive(true);
                    break;
                }
            case 3: //segundo lirio entrámos em nivel 3
                {


                    break;
                }
            case 4: //terceiro lirio entrámos em nivel 4
                {


                    break;
                }
            case 5: //quarto lirio entrámos em nivel 5
                {

                    break;
                }
            case 6: //quinto lirio entrámos em nivel 6
                {

                    break;
                }
            case 7: //sexto lirio entrámos em nivel 7
                {


                    break;
                }
        }


        // pontes feitas
        if (chapa01.activeSelf == false & chapa02.activeSelf == false & chapa03.activeSelf == false & bamboo01.activeSelf == false & bamboo02.activeSelf == false & bamboo03.activeSelf == false &  bamboo04.activeSelf == false &  bamboo05.activeSelf == false &  bamboo06.activeSelf == false )
        {
            // The & operator evaluates all nine activeSelf checks. The condition is rechecked
            // every frame, so once every piece has been touched and deactivated this block runs on
            // every later frame. cubosEPaus is not part of the condition.
            canvas_pau_01.SetActive(false);
            canvas_pau_02.SetActive(false);
            canvas_pau_03.SetActive(false);
            canvas_pau_04.SetActive(false);
            canvas_pau_05.SetActive(false);
            canvas_pau_06.SetActive(false);
            canvas_pau_07.SetActive(false);
            canvas_pau_08.SetActive(false);
            canvas_pau_09.SetActive(false);
            canvas_pau_10.SetActive(false);
            canvas_pau_11.SetActive(false);
            canvas_pau_12.SetActive(false);
            canvas_pau_13.SetActive(false);
            canvas_pau_14.SetActive(false);
            canvas_pau_15.SetActive(false);

            canvas_chapa01.SetActive(false);
            canvas_chapa02.SetActive(false);
            canvas_chapa03.SetActive(false);

            // Lirio_5 turns on only in the frame the bridge is first complete, so once reached it
            // stays hidden.
            if (tag_ponteAutosustentada.activeSelf == false)
            {
                // The guard enables Lirio_5 only on the first completed frame; later frames find
                // the flag already on and leave Lirio_5 as it is.
                Lirio_5.SetActive(true);
            }
            // The flag and TelaPonte are set again on every frame while all pieces stay inactive.
            tag_ponteAutosustentada.SetActive(true);
            TelaPonte.SetActive(true);
        }
    }

    /// <summary>
    /// Unity calls this when this object's collider enters a trigger collider. The branch is chosen
    /// by the other object's tag, and tags not listed here do nothing. Most cases deactivate the
    /// touched object, so it cannot fire again and disappears from view.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("1111111111");
        switch (other.gameObject.tag)
        {
            case "Lirio_1_tag":
                {
                    Debug.Log("2222222222222");
                    // Reaching the first lily ends the key-hint stage: all letter, space and mouse
                    // hints are hidden before stage 2 starts.
                    tag_canva_letraA.SetActive(false);
                    tag_canva_letraD.SetActive(false);
                    tag_canva_letraS.SetActive(false);
                    tag_canva_letraW.SetActive(false);
                    tag_canva_teclaSPACE.SetActive(false);
                    tag_canva_rato.SetActive(false);

                    tag_canva_lirio1_cor.SetActive(true);
                    Lirio_2.SetActive(true);                    
                    other.gameObject.SetActive(false);

                    Debug.Log("flowChart_01");
                    // Stage 2 makes Update keep flowChart_01 visible.
                    contaNivelJogo = 2;
                    
                    

                    break;
                }
            case "Lirio_2_tag":
                {
                    // Stage 3 enables no next lily; Lirio_3 only appears after the parachute
                    // trigger.
                    contaNivelJogo = 3;

                    tag_canva_lirio1_cor.SetActive(false);
                    tag_canva_lirio2_cor.SetActive(true);
                    
                    other.gameObject.SetActive(false);

                    // Freezes the displayed time at this moment, copying the rounded text rather
                    // than Time.time.
                    tempo_de_jogo_feito.text = tempo_de_jogo.text;

                    flowChart_02.SetActive(true);

                    break;
                }
            case "tag_paraquedas":
                {
                    tag_paraquedas.SetActive(true);

                    // The parachute object stays active, but its Animator starts and its
                    // BoxCollider stops acting as a trigger, so it now collides physically
                    // instead.
                    other.gameObject.GetComponent<Animator>().enabled = true;
                    other.gameObject.GetComponent<BoxCollider>().isTrigger = false;

                    Lirio_3.SetActive(true);

                    // Each active avatar is moved to the fixed position (111, 60, 123). Update
                    // then copies the active avatar's position to the other two.
                    if (tag_avatar_1.activeSelf==true)
                    {
                        Transform AvatarOne_Transform;
                        AvatarOne_Transform = tag_avatar_1.gameObject.GetComponent<Transform>();
                        AvatarOne_Transform.position = new Vector3(111, 60, 123);

                    }
                    if (tag_avatar_2.activeSelf == true)
                    {
                        Transform AvatarTwo_Transform;
                        AvatarTwo_Transform = tag_avatar_2.gameObject.GetComponent<Transform>();
                        AvatarTwo_Transform.position = new Vector3(111, 60, 123);

                    }
                    if (tag_avatar_3.activeSelf == true)
                    {
                        Transform AvatarThree_Transform;
                        AvatarThree_Transform = tag_avatar_3.gameObject.GetComponent<Transform>();
                        AvatarThree_Transform.position = new Vector3(111, 60, 123);

                    }

                    TelaParaquedas.SetActive(true);

                    break;
                }
            case "Lirio_3_tag":
                {
                    // Stage 4; the snapshot of tempo_de_jogo_feito overwrites the one taken at
                    // Lirio_2.
                    contaNivelJogo = 4;

                    tempo_de_jogo_feito.text = tempo_de_jogo.text;

                    flowChart_03.SetActive(true);                  
                    tag_canva_lirio2_cor.SetActive(false);
                    tag_canva_lirio3_cor.SetActive(true);

                    Lirio_4.SetActive(true);                    
                    other.gameObject.SetActive(false);

                    break;
                }
            case "Lirio_4_tag":
                {
                    contaNivelJogo = 5;

                    flowChart_04.SetActive(true);
                    tag_canva_lirio3_cor.SetActive(false);
                    tag_canva_lirio4_cor.SetActive(true);
                    other.gameObject.SetActive(false);

                    // Switching the nine bridge pieces to triggers lets the avatar walk into them
                    // and fire the tag_bamboo and tag_chapa cases below. Before this they block
                    // like solid objects.
                    BoxCollider box = chapa01.gameObject.GetComponent<BoxCollider>();
                    BoxCollider box1 = chapa02.gameObject.GetComponent<BoxCollider>();
                    BoxCollider box2 = chapa03.gameObject.GetComponent<BoxCollider>();
                    BoxCollider box3 = bamboo01.gameObject.GetComponent<BoxCollider>();
                    BoxCollider box4 = bamboo02.gameObject.GetComponent<BoxCollider>();
                    BoxCollider box5 = bamboo03.gameObject.GetComponent<BoxCollider>();
                    BoxCollider box6 = bamboo04.gameObject.GetComponent<BoxCollider>();
                    BoxCollider box7 = bamboo05.gameObject.GetComponent<BoxCollider>();
                    BoxCollider box8 = bamboo06.gameObject.GetComponent<BoxCollider>();

                    box.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    box1.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    box2.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    box3.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    box4.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    box5.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    box6.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    box7.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    box8.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    
                    break;
                }
            case "tag_bamboo01":
                {
                    // Collecting a bamboo piece hides it and reveals its group of bridge hint
                    // canvases. Once all nine pieces are hidden, Update hides every such canvas.
                    other.gameObject.SetActive(false);

                    canvas_pau_01.SetActive(true);
                    canvas_pau_02.SetActive(true);
                    canvas_pau_03.SetActive(true);

                    break;
                }
            case "tag_bamboo02":
                {
                    other.gameObject.SetActive(false);

                    canvas_pau_04.SetActive(true);
                    canvas_pau_05.SetActive(true);

                    break;
                }
            case "tag_bamboo03":
                {
                    other.gameObject.SetActive(false);

                    canvas_pau_06.SetActive(true);
                    canvas_pau_07.SetActive(true);

                    break;
                }
            case "tag_bamboo04":
                {
                    other.gameObject.SetActive(false);

                    canvas_pau_08.SetActive(true);
                    canvas_pau_09.SetActive(true);

                    break;
                }
            case "tag_bamboo05":
                {
                    other.gameObject.SetActive(false);

                    canvas_pau_10.SetActive(true);
                    canvas_pau_11.SetActive(true);

                    break;
                }
            case "tag_bamboo06":
                {
                    other.gameObject.SetActive(false);

                    canvas_pau_12.SetActive(true);
                    canvas_pau_13.SetActive(true);
                    canvas_pau_14.SetActive(true);
                    canvas_pau_15.SetActive(true);

                    break;
                }
            case "tag_chapa01":
                {
                    // Plate pieces work like bamboo ones, each revealing a single canvas.
                    other.gameObject.SetActive(false);

                    canvas_chapa01.SetActive(true);
                    
                    break;
                }
            case "tag_chapa02":
                {
                    other.gameObject.SetActive(false);

                    canvas_chapa02.SetActive(true);

                    break;
                }
            case "tag_chapa03":
                {
                    other.gameObject.SetActive(false);

                    canvas_chapa03.SetActive(true);

                    break;
                }
            case "Lirio_5_tag":
                {
                    // Stage 6. The TelaPerspetiva screen appears together with the last lily.
                    contaNivelJogo = 6;

                    other.gameObject.SetActive(false);

                    flowChart_05.SetActive(true);
                    tag_canva_lirio4_cor.SetActive(false);
                    tag_canva_lirio5_cor.SetActive(true);

                    Lirio_6.SetActive(true);
                    TelaPerspetiva.SetActive(true);

                    break;
                }
            case "Lirio_6_tag":
                {
                    // Stage 7 also turns the cubes-and-sticks collider into a trigger, which makes
                    // the tag_CubosEPaus case reachable.
                    contaNivelJogo = 7;

                    
                    flowChart_07.SetActive(true);
                    tag_canva_lirio5_cor.SetActive(false);
                    tag_canva_lirio6_cor.SetActive(true);

                    other.gameObject.SetActive(false);

                    BoxCollider box = cubosEPaus.gameObject.GetComponent<BoxCollider>();

                    // Same component as box; switching it to a trigger lets the avatar pass into
                    // it instead of being blocked.
                    box.gameObject.GetComponent<BoxCollider>().isTrigger = true;

                    break;
                }
            case "tag_CubosEPaus":
                {
                    // Final event: the geometric-shapes screen and both shapes are shown. Stage 8
                    // also stops the frame-rate sampling in Update.
                    TelaGeometricos.SetActive(true);
                    GeometricoCubo.SetActive(true);
                    GeometricoPiramide.SetActive(true);
                    flowChart_08.SetActive(true);

                    other.gameObject.SetActive(false);

                    contaNivelJogo = 8;
                    break;
                }
        }
    }
}
