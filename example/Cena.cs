/*
 * Builds a scene with one object per public field of ControloJogador and gives each avatar a
 * ControloJogador wired to those shared objects by reflection. It then runs that scene frame by
 * frame from text lines. The constructor clears the engine first, so each Cena starts from an
 * empty world. Correr turns a line into a duration, held keys and contacts, and passes them to
 * Engine.Frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// A cena que o Unity montaria para ControloJogador: um objeto por cada campo público, com o nome do campo,
// e os três avatares, cada um com o seu ControloJogador.
public class Cena
{
    /// <summary>
    /// Order matters: tag_avatar_1..3 alias these by index, and AvatarAtivo picks the first active
    /// one in this order.
    /// </summary>
    public static readonly string[] avatares = { "primeiraPessoa", "terceiraPessoa", "terceiraPessoa1" };
    /// <summary>
    /// Only these words count as keys; the digits are read by name through Input.GetKey(string).
    /// </summary>
    static readonly string[] teclas = { "A", "D", "S", "W", "Space", "1", "2", "3", "4", "5" };
    public readonly Dictionary<string, GameObject> objetos = new Dictionary<string, GameObject>();
    public readonly Dictionary<string, Text> textos = new Dictionary<string, Text>();

    public Cena()
    {
        Engine.Clear();
        // DeclaredOnly leaves out inherited public fields such as Behaviour.enabled, so only
        // ControloJogador's own fields get objects.
        var campos = typeof(ControloJogador).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        foreach (var campo in campos)
        {
            if (campo.FieldType == typeof(Text))
                textos[campo.Name] = new GameObject(campo.Name).AddComponent<Text>();
            else if (!campo.Name.StartsWith("tag_avatar_"))
                objetos[campo.Name] = new GameObject(campo.Name);
        }
        // The tag_avatar_ fields got no object above; each one shares its avatar's object, so
        // every avatar name must be one of the fields.
        for (int i = 0; i < 3; i++)
            objetos["tag_avatar_" + (i + 1)] = objetos[avatares[i]];

        for (int i = 1; i <= 6; i++)
            Colisor("Lirio_" + i, "Lirio_" + i + "_tag").isTrigger = true;
        foreach (var nome in new[] { "chapa01", "chapa02", "chapa03", "bamboo01", "bamboo02", "bamboo03", "bamboo04", "bamboo05", "bamboo06" })
            Colisor(nome, "tag_" + nome);
        Colisor("cubosEPaus", "tag_CubosEPaus");
        objetos["paraquedas"] = new GameObject("paraquedas");
        Colisor("paraquedas", "tag_paraquedas").isTrigger = true;
        objetos["paraquedas"].AddComponent<Animator>().enabled = false;
        // While inactive, contacts with tag_paraquedas are ignored by Engine.Frame.
        objetos["tag_paraquedas"].SetActive(false);

        foreach (var nome in avatares)
        {
            // All three controllers get the same objects, so a change made through one is seen by
            // the others.
            var controlo = objetos[nome].AddComponent<ControloJogador>();
            foreach (var campo in campos)
                campo.SetValue(controlo, campo.FieldType == typeof(Text) ? textos[campo.Name] : objetos[campo.Name]);
        }
    }

    /// <summary>
    /// Only colliders later marked isTrigger produce OnTriggerEnter in Engine.Frame.
    /// </summary>
    BoxCollider Colisor(string nome, string tag)
    {
        objetos[nome].tag = tag;
        return objetos[nome].AddComponent<BoxCollider>();
    }

    /// <summary>
    /// First throws if no avatar is active.
    /// </summary>
    GameObject AvatarAtivo => avatares.Select(nome => objetos[nome]).First(avatar => avatar.activeSelf);

    /// <summary>
    /// Corre um quadro a partir de uma linha: a duração em segundos, as teclas premidas e @Nome para o avatar
    /// ativo ir de encontro ao objeto Nome. Uma linha em branco não corre nenhum quadro.
    /// </summary>
    public bool Correr(string linha)
    {
        var palavras = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (palavras.Length == 0)
            return false;
        // For example, "0.5 W @Lirio_1" runs a half-second frame holding W, with the active avatar
        // touching Lirio_1.
        if (!float.TryParse(palavras[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos))
        {
            Console.Error.WriteLine("duração desconhecida: " + palavras[0]);
            return false;
        }
        var premidas = new List<string>();
        var contactos = new List<(GameObject, GameObject)>();
        foreach (var palavra in palavras.Skip(1))
        {
            // Unknown words, and @names missing from objetos, are reported and skipped.
            if (teclas.Contains(palavra))
                premidas.Add(palavra);
            else if (palavra.StartsWith("@") && objetos.TryGetValue(palavra.Substring(1), out var outro))
                contactos.Add((AvatarAtivo, outro));
            else
                Console.Error.WriteLine("palavra desconhecida: " + palavra);
        }
        // Keys not named in this line are released, because Frame replaces the held set.
        Engine.Frame(segundos, premidas, contactos.ToArray());
        return true;
    }
}
