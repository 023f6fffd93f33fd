/*
 * Feeds each line of standard input to Cena.Correr. For each line it accepts, it prints the frame
 * number and Time.time, then the objects that turned on (+) or off (-), the texts that changed and
 * the avatars that moved. Each comparison is made against snapshots taken just before that line.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Faz a parte do Unity: monta a cena e corre um quadro por cada linha da entrada, mostrando o que mudou.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var cena = new Cena();
// Distinct lists an object reachable under several names only once, so its change is printed once.
var objetos = cena.objetos.Values.Distinct().ToList();
int quadro = 0;
string linha;
while ((linha = Console.ReadLine()) != null)
{
    var ativos = objetos.Select(objeto => objeto.activeSelf).ToList();
    var textos = cena.textos.ToDictionary(texto => texto.Key, texto => texto.Value.text);
    var posicoes = Cena.avatares.Select(nome => cena.objetos[nome].GetComponent<Transform>().position).ToList();
    // A rejected line prints nothing and does not advance the frame count.
    if (!cena.Correr(linha))
        continue;
    Console.WriteLine($"quadro {++quadro} t={Time.time:0.###}");
    for (int i = 0; i < objetos.Count; i++)
        if (objetos[i].activeSelf != ativos[i])
            Console.WriteLine((objetos[i].activeSelf ? "+" : "-") + objetos[i].name);
    foreach (var texto in cena.textos)
        if (texto.Value.text != textos[texto.Key])
            Console.WriteLine($"{texto.Key}: \"{texto.Value.text}\"");
    for (int i = 0; i < 3; i++)
    {
        var p = cena.objetos[Cena.avatares[i]].GetComponent<Transform>().position;
        if (!p.Equals(posicoes[i]))
            Console.WriteLine($"{Cena.avatares[i]} at ({p.x}, {p.y}, {p.z})");
    }
}
