/*
 * Runs the whole game through Program.Main and checks its console log, reading times from the
 * Engine.Log prefix and counts from matching lines. The constructor resets the static scene and
 * singletons, since they outlive each test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JogoTeste
{
    public JogoTeste()
    {
        Engine.scene.Clear();
        GameManager.instance = null;
        SoundManager.instance = null;
    }

    [Fact]
    public void FundoVertical()
    {
        Assert.Equal(2, Program.Fundo(9 / 16f).transform.localScale.x);
    }

    [Theory]
    [InlineData(11, 0, 11, 1.8)]
    [InlineData(3, 99, 99, 2)]
    public void Jogo(int n, int bestAntes, int best, double intervalo)
    {
        PlayerPrefs.SetInt("best", bestAntes);
        StringWriter saida = new();
        Console.SetOut(saida);
        Program.Main(new[] { "" + n });
        string[] l = saida.ToString().Split('\n');
        // Gives the times of all lines containing s, taken from the first space-separated field
        // that Engine.Log writes.
        float[] T(string s) => l.Where(x => x.Contains(s)).Select(x => float.Parse(x.Split(' ')[0])).ToArray();
        float[] t = T("appears");
        float fim = T("loser")[0];
        Assert.Equal("scale 1.78", l[0]);
        Assert.EndsWith("plays tema1", l[1]);
        Assert.Equal(n, T("Defender").Length);
        Assert.Equal(n, T("defesa").Length);
        Assert.Equal(T("Defender").Skip(9).Take(1), T("voz0"));
        Assert.Single(T("stops tema1"));
        Assert.True(t[^1] <= fim);
        Assert.Equal(intervalo, t[^1] - t[^2], 0.05);
        Assert.Equal(fim + 2, T("Inicio")[0], 0.05);
        // The check uses l[^2] because the final newline leaves an empty last element after the
        // split.
        Assert.Equal($"score {n} best {best}", l[^2]);
    }
}
