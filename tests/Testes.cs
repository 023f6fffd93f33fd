using System.Linq;
using UnityEngine;
using Xunit;

// O estado do motor (Time, Input, os objetos) é estático, como no Unity: um teste de cada vez, cada um numa cena nova.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Testes
{
    static readonly string[] pecas = { "chapa01", "chapa02", "chapa03", "bamboo01", "bamboo02", "bamboo03", "bamboo04", "bamboo05", "bamboo06" };
    readonly Cena cena = new Cena();

    void Correr(params string[] linhas)
    {
        foreach (var linha in linhas)
            cena.Correr(linha);
    }

    static string[] Vezes(int vezes, string linha) => Enumerable.Repeat(linha, vezes).ToArray();

    string[] Ativos() => cena.objetos.Values.Distinct().Where(o => o.activeSelf).Select(o => o.name).OrderBy(n => n).ToArray();

    [Fact]
    public void InicioMostraSoOAvatarNaTerceiraPessoaEAltaQualidade()
    {
        foreach (var nome in pecas.Append("cubosEPaus"))
            cena.objetos[nome].GetComponent<BoxCollider>().isTrigger = true;
        Correr("0.02");
        var ligados = new[] { "terceiraPessoa", "terceiraPessoaCam", "BotaoHighRes", "Terreno_HighRes", "Luz_HighRes",
            "Agua_HighRes", "flowChart_00", "Lirio_1", "cubosEPaus", "paraquedas" }.Concat(pecas);
        Assert.Equal(ligados.OrderBy(n => n), Ativos());
        Assert.All(pecas.Append("cubosEPaus"), nome => Assert.False(cena.objetos[nome].GetComponent<BoxCollider>().isTrigger));
    }

    [Fact]
    public void InicioComINICIO_JOGOEscondidoNaoMudaNada()
    {
        cena.objetos["INICIO_JOGO"].SetActive(false);
        Correr("0.02");
        // Só o nível 0 do Update esconde as dicas das letras.
        var escondidos = new[] { "INICIO_JOGO", "tag_paraquedas", "tag_canva_letraA", "tag_canva_letraD", "tag_canva_letraS", "tag_canva_letraW" };
        Assert.Equal(cena.objetos.Values.Distinct().Select(o => o.name).Except(escondidos).OrderBy(n => n), Ativos());
    }

    [Fact]
    public void Teclas4e5TrocamOConjuntoDeQualidade()
    {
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
        Correr(Vezes(12, "0.25"));
        Assert.Equal("0% do percurso lento", figura.text);
        Assert.False(aviso.activeSelf);
        Correr(Vezes(2, "0.5"));
        Assert.Equal("25% do percurso lento", figura.text);
        Assert.True(aviso.activeSelf);
        // A média suavizada desce abaixo de 0.1 s só ao terceiro segundo rápido.
        Correr(Vezes(48, "0.0625"));
        Assert.Equal("43% do percurso lento", figura.text);
        Assert.False(aviso.activeSelf);
    }

    void Marco(int n, string fluxograma)
    {
        // Lirio_5 fica de fora: com a ponte feita, o Update volta a ligá-lo em cada quadro.
        if (n != 5)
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
        Correr(pecas.Select(peca => "0.02 @" + peca).ToArray());
        Correr("0.02 @Lirio_5");
        Marco(5, "flowChart_05");
        Assert.True(o["Lirio_6"].activeSelf && o["TelaPerspetiva"].activeSelf);
        Correr("0.02 @Lirio_6");
        Marco(6, "flowChart_07");
    }
}
