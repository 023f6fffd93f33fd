/*
 * Drives the scene through text lines given to Cena.Correr, then checks which objects are active,
 * the collider trigger flags, the text fields and the avatar transforms. Most tests walk the
 * course in order: the lilies, the parachute, the bridge pieces and the final cubes. The shared
 * arrays hold the contact lines that reach each stage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// O estado do motor (Time, Input, os objetos) é estático, como no Unity: um teste de cada vez, cada um numa cena nova.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Testes
{
    /// <summary>
    /// These are the nine bridge pieces. PonteSoDepoisDeLirio_4 needs chapa01 first, because
    /// Skip(1).Append(pecas[0]) moves it to the end.
    /// </summary>
    static readonly string[] pecas = { "chapa01", "chapa02", "chapa03", "bamboo01", "bamboo02", "bamboo03", "bamboo04", "bamboo05", "bamboo06" };
    /// <summary>
    /// Each line is one 0.02 s step that touches one bridge piece, in pecas order.
    /// </summary>
    static readonly string[] ponte = pecas.Select(peca => "0.02 @" + peca).ToArray();
    /// <summary>
    /// These contact lines reach Lirio_4 in the order MarcadoresPorOrdem checks: lilies 1 and 2,
    /// the parachute, then lilies 3 and 4. The first line touches nothing.
    /// </summary>
    static readonly string[] ateLirio4 = { "0.02", "0.02 @Lirio_1", "0.02 @Lirio_2", "0.02 @paraquedas", "0.02 @Lirio_3", "0.02 @Lirio_4" };
    /// <summary>
    /// This is where the parachute contact puts the avatars.
    /// </summary>
    static readonly Vector3 partida = new Vector3(111, 60, 123);
    /// <summary>
    /// xUnit makes a new Testes instance for each test, so every test builds its own Cena.
    /// </summary>
    readonly Cena cena = new Cena();

    /// <summary>
    /// Runs the lines in order and ignores what Cena.Correr returns.
    /// </summary>
    void Correr(params string[] linhas)
    {
        foreach (var linha in linhas)
            cena.Correr(linha);
    }

    static string[] Vezes(int vezes, string linha) => Enumerable.Repeat(linha, vezes).ToArray();

    Transform Posto(string nome) => cena.objetos[nome].GetComponent<Transform>();

    /// <summary>
    /// Returns the names of active objects, each object once. They are sorted so the comparison
    /// does not depend on dictionary order.
    /// </summary>
    string[] Ativos() => cena.objetos.Values.Distinct().Where(o => o.activeSelf).Select(o => o.name).OrderBy(n => n).ToArray();

    [Fact]
    public void InicioMostraSoOAvatarNaTerceiraPessoaEAltaQualidade()
    {
        // These are the objects the first frame must turn on, besides the solids and the
        // parachute.
        var mostrados = new[] { "terceiraPessoa", "terceiraPessoaCam", "BotaoHighRes", "Terreno_HighRes", "Luz_HighRes", "Agua_HighRes", "flowChart_00", "Lirio_1" };
        var solidos = pecas.Append("cubosEPaus").ToArray();
        // Tudo o que o Start liga começa desligado, e tudo o que torna sólido começa atravessável.
        foreach (var nome in mostrados)
            cena.objetos[nome].SetActive(false);
        foreach (var nome in solidos)
            cena.objetos[nome].GetComponent<BoxCollider>().isTrigger = true;
        Correr("0.02");
        // Exactly these objects plus paraquedas may be active, so every other object must end the
        // first frame inactive.
        Assert.Equal(mostrados.Concat(solidos).Append("paraquedas").OrderBy(n => n), Ativos());
        Assert.All(solidos, nome => Assert.False(cena.objetos[nome].GetComponent<BoxCollider>().isTrigger));
    }

    [Fact]
    public void InicioComINICIO_JOGOEscondidoNaoMudaNada()
    {
        cena.objetos["INICIO_JOGO"].SetActive(false);
        Correr("0.02");
        // Só o nível 0 do Update esconde as dicas das letras.
        var escondidos = new[] { "INICIO_JOGO", "tag_paraquedas", "tag_canva_letraA", "tag_canva_letraD", "tag_canva_letraS", "tag_canva_letraW" };
        // Every object except these six must still be active after the frame.
        Assert.Equal(cena.objetos.Values.Distinct().Select(o => o.name).Except(escondidos).OrderBy(n => n), Ativos());
    }

    [Fact]
    public void Teclas4e5TrocamOConjuntoDeQualidade()
    {
        // Key 4 and then key 5 run in the same scene, so the second pass also checks that 5 undoes
        // 4.
        foreach (var (tecla, baixa) in new[] { ("4", true), ("5", false) })
        {
            Correr("0.02 " + tecla);
            foreach (var parte in new[] { "Botao", "Terreno_", "Luz_", "Agua_" })
            {
                Assert.Equal(baixa, cena.objetos[parte + "LowRes"].activeSelf);
                Assert.Equal(!baixa, cena.objetos[parte + "HighRes"].activeSelf);
            }
        }
    }

    [Fact]
    public void MedidorDeDesempenhoContaOsSegundosLentos()
    {
        var aviso = cena.objetos["AvisoDeLentidao"];
        var figura = cena.textos["IndiceDePerfornance_txt"];
        // Twelve 0.25 s frames make 3 s, and none of those seconds is slow.
        Correr(Vezes(12, "0.25"));
        Assert.Equal("0% do percurso lento", figura.text);
        Assert.False(aviso.activeSelf);
        Correr(Vezes(2, "0.5"));
        // Two 0.5 s frames add one slow second, and 1 of 4 s gives 25%.
        Assert.Equal("25% do percurso lento", figura.text);
        Assert.True(aviso.activeSelf);
        // A média suavizada desce abaixo de 0.1 s só ao terceiro segundo rápido.
        Correr(Vezes(48, "0.0625"));
        // 48 frames of 0.0625 s add 3 s, and the first two of them still count as slow, so 3 slow
        // of 7 s rounds to 43%.
        Assert.Equal("43% do percurso lento", figura.text);
        Assert.False(aviso.activeSelf);
    }

    /// <summary>
    /// Checks marker n: its lily is hidden, its coloured tag is shown, the previous tag is hidden
    /// and the given flowchart is shown.
    /// </summary>
    void Marco(int n, string fluxograma)
    {
        Assert.False(cena.objetos["Lirio_" + n].activeSelf);
        Assert.True(cena.objetos[$"tag_canva_lirio{n}_cor"].activeSelf);
        if (n > 1)
            Assert.False(cena.objetos[$"tag_canva_lirio{n - 1}_cor"].activeSelf);
        Assert.True(cena.objetos[fluxograma].activeSelf);
    }

    [Fact]
    public void MarcadoresPorOrdem()
    {
        var o = cena.objetos;
        var feito = cena.textos["tempo_de_jogo_feito"];
        // Touching Lirio_2 before Lirio_1 must not light its marker.
        Correr("0.02", "0.02 A", "0.02 A @Lirio_2");
        Assert.False(o["tag_canva_lirio2_cor"].activeSelf);
        Correr("0.02 A @Lirio_1");
        Marco(1, "flowChart_01");
        Assert.True(o["Lirio_2"].activeSelf);
        Assert.False(o["tag_canva_letraA"].activeSelf);
        Correr("1", "1 @Lirio_2");
        Marco(2, "flowChart_02");
        Assert.Equal("1 s", feito.text);
        Correr("0.02 @paraquedas", "1 @Lirio_3");
        Marco(3, "flowChart_03");
        Assert.Equal("2 s", feito.text);
        Assert.True(o["Lirio_4"].activeSelf);
        Correr("0.02 @Lirio_4");
        Marco(4, "flowChart_04");
        Correr(ponte);
        Correr("0.02 @Lirio_5");
        Marco(5, "flowChart_05");
        Assert.True(o["Lirio_6"].activeSelf && o["TelaPerspetiva"].activeSelf);
        Correr("0.02 @Lirio_6");
        // The sixth marker is checked against flowChart_07.
        Marco(6, "flowChart_07");
    }

    [Fact]
    public void AvatarAtivoLevaOsOutrosEAFigura()
    {
        var figura = cena.textos["IndiceDePerfornance_txt"];
        // Before any avatar key is pressed, the parachute contact puts every avatar in
        // Cena.avatares at partida.
        Correr("0.5", "0.5 @paraquedas");
        Assert.All(Cena.avatares, nome => Assert.Equal(partida, Posto(nome).position));
        Correr("0.5 3");
        // Once key 3 has selected terceiraPessoa1, moving it by hand must carry the other avatars
        // with it on the next frame.
        Posto("terceiraPessoa1").position = new Vector3(1, 2, 3);
        Posto("terceiraPessoa1").rotation = new Quaternion { y = 1 };
        Correr("1.5");
        Assert.All(Cena.avatares, nome => Assert.Equal((new Vector3(1, 2, 3), 1f), (Posto(nome).position, Posto(nome).rotation.y)));
        Assert.Equal("50% do percurso lento", figura.text);
        // Depois da tecla 1, o ControloJogador do avatar na primeira pessoa continua a contagem.
        Correr("0.5 1", "0.5");
        Assert.Equal("33% do percurso lento", figura.text);
    }

    [Fact]
    public void Teclas1a3EscolhemAVista()
    {
        // Each key is paired with the avatar and camera it must leave as the only ones on.
        var pares = new[] { ("1", "primeiraPessoa", "primeiraPessoaCam"), ("2", "terceiraPessoa", "terceiraPessoaCam"), ("3", "terceiraPessoa1", "terceiraPessoaCam1") };
        foreach (var (tecla, _, _) in pares)
        {
            Correr("0.02 " + tecla);
            foreach (var (outra, avatar, camara) in pares)
            {
                Assert.Equal(outra == tecla, cena.objetos[avatar].activeSelf);
                Assert.Equal(outra == tecla, cena.objetos[camara].activeSelf);
            }
        }
    }

    [Fact]
    public void LicaoDasTeclas()
    {
        var o = cena.objetos;
        Correr("0.02", "0.02 A");
        Assert.True(o["tag_canva_letraA"].activeSelf);
        // Adding W swaps the A hint for the W hint, and the mouse hint stays off.
        Correr("0.02 A W");
        Assert.False(o["tag_canva_letraA"].activeSelf);
        Assert.True(o["tag_canva_letraW"].activeSelf);
        Assert.False(o["tag_canva_rato"].activeSelf);
        // Releasing W brings up the mouse hint.
        Correr("0.02 A");
        Assert.False(o["tag_canva_letraW"].activeSelf);
        Assert.True(o["tag_canva_rato"].activeSelf);
        // A tecla Space mostra a sua dica ao lado da da letra.
        Correr("0.02 S", "0.02 S Space");
        Assert.True(o["tag_canva_letraS"].activeSelf && o["tag_canva_teclaSPACE"].activeSelf);
        Assert.False(o["tag_canva_rato"].activeSelf);
        Correr("0.02 S");
        Assert.False(o["tag_canva_teclaSPACE"].activeSelf);
        Assert.True(o["tag_canva_letraS"].activeSelf);
    }

    [Fact]
    public void ParaquedasArrancaEFicaSolido()
    {
        var paraquedas = cena.objetos["paraquedas"];
        // Key 3 makes terceiraPessoa1 the active avatar before the parachute contact.
        Correr("0.02 3", "0.02 @paraquedas");
        Assert.True(paraquedas.GetComponent<Animator>().enabled);
        Assert.False(paraquedas.GetComponent<BoxCollider>().isTrigger);
        Assert.True(cena.objetos["tag_paraquedas"].activeSelf && cena.objetos["TelaParaquedas"].activeSelf && cena.objetos["Lirio_3"].activeSelf);
        Assert.Equal(partida, Posto("terceiraPessoa1").position);
        // Sólido, um segundo contacto já não leva o avatar ao ponto de partida.
        Posto("terceiraPessoa1").position = new Vector3(0, 0, 0);
        // Engine.Frame delivers OnTriggerEnter only for trigger colliders, so once the parachute
        // is solid this contact reaches no behaviour.
        Correr("0.02 @paraquedas");
        Assert.Equal(new Vector3(0, 0, 0), Posto("terceiraPessoa1").position);
    }

    [Fact]
    public void PonteSoDepoisDeLirio_4()
    {
        var o = cena.objetos;
        // Runs all of ateLirio4 except Lirio_4, then touches chapa02. Before Lirio_4 the piece
        // stays and its hint stays off.
        Correr(ateLirio4.SkipLast(1).Append("0.02 @chapa02").ToArray());
        Assert.True(o["chapa02"].activeSelf);
        Assert.False(o["canvas_chapa02"].activeSelf);
        Correr("0.02 @Lirio_4");
        var dicas = new[] { "chapa02", "chapa03", "pau_01 pau_02 pau_03", "pau_04 pau_05", "pau_06 pau_07", "pau_08 pau_09", "pau_10 pau_11", "pau_12 pau_13 pau_14 pau_15" };
        // The order runs chapa02 through bamboo06, then chapa01 last. The loop covers the first
        // eight, each checked against the canvases at the same index in dicas.
        var ordem = pecas.Skip(1).Append(pecas[0]).ToArray();
        for (int i = 0; i < dicas.Length; i++)
        {
            Correr("0.02 @" + ordem[i]);
            Assert.False(o[ordem[i]].activeSelf);
            Assert.All(dicas[i].Split(' '), dica => Assert.True(o["canvas_" + dica].activeSelf));
        }
        // With chapa01 still untouched, the bridge screen and Lirio_5 stay off.
        Assert.False(o["TelaPonte"].activeSelf || o["Lirio_5"].activeSelf);
        Correr("0.02 @chapa01");
        // Finishing the bridge hides every canvas_ hint.
        Assert.DoesNotContain(Ativos(), nome => nome.StartsWith("canvas_"));
        Assert.True(o["tag_ponteAutosustentada"].activeSelf && o["TelaPonte"].activeSelf && o["Lirio_5"].activeSelf);
    }

    [Fact]
    public void FimDoPercursoNosCubosEPaus()
    {
        var o = cena.objetos;
        Correr(ateLirio4);
        Correr(ponte);
        // Touching cubosEPaus before Lirio_6 leaves it in place.
        Correr("0.02 @Lirio_5", "0.02 @cubosEPaus");
        Assert.True(o["cubosEPaus"].activeSelf);
        Assert.False(o["TelaGeometricos"].activeSelf);
        Correr("0.02 @Lirio_6", "0.02 @cubosEPaus");
        Assert.False(o["cubosEPaus"].activeSelf);
        Assert.True(o["TelaGeometricos"].activeSelf && o["GeometricoCubo"].activeSelf && o["GeometricoPiramide"].activeSelf && o["flowChart_08"].activeSelf);
        // No nível 8 um segundo lento já não conta.
        Correr("2");
        // Text.text starts null in the stub, so null means the figure was never written in this
        // run.
        Assert.Null(cena.textos["IndiceDePerfornance_txt"].text);
        Assert.False(o["AvisoDeLentidao"].activeSelf);
    }
}
