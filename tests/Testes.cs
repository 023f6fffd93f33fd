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
}
