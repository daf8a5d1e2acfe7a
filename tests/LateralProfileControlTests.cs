/*
 * Renders a real LateralProfileControl into a 400x150 bitmap and picks pixels with colour
 * predicates, asserting where green profile pixels, the red axis and text land for given samples.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace AeroToolkitPiloto.Tests;

public class LateralProfileControlTests
{
    /// <summary>
    /// Requires a dominant green channel, so white text and red axis pixels are not counted.
    /// </summary>
    static bool Verde(Color c) => c.G > 100 && c.G > c.R + 60 && c.G > c.B + 20;

    // Pinta o controle real (400x150) com as amostras (dme, cdi, loc) e devolve os pixels que a cor aceita.
    static List<Point> Pixels(Func<Color, bool> cor, Action<LateralProfileControl> depois, params (double, double, bool)[] amostras)
    {
        using var controle = new LateralProfileControl();
        foreach (var (dme, cdi, loc) in amostras) controle.AdicionarAmostra(new() { DmeNm = dme, CdiRaw = cdi, TemLocalizador = loc });
        depois?.Invoke(controle);
        using var bmp = new Bitmap(400, 150);
        controle.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 150));
        var pontos = new List<Point>();
        for (int x = 0; x < 400; x++)
            for (int y = 0; y < 150; y++)
                if (cor(bmp.GetPixel(x, y))) pontos.Add(new Point(x, y));
        return pontos;
    }

    /// <summary>
    /// Hits full-scale deflection (127) at 5 NM; the first sample has no localizer.
    /// </summary>
    static readonly (double, double, bool)[] Perfil = { (20, 0, false), (10, 0, true), (5, 127, true), (0, 0, true) };

    [Fact]
    public void Plota_So_Localizador_Com_Eixo()
    {
        // Localizer samples span 10 to 0 NM, so the 5 NM full-deflection point must sit mid-width
        // near the top.
        var topo = Pixels(Verde, null, Perfil).OrderBy(p => p.Y).First();
        Assert.InRange(topo.X, 190, 210);
        Assert.InRange(topo.Y, 3, 7);
        // Reddish pixels must form a line of over 100 pixels around y=75, half of 150.
        var eixo = Pixels(c => c.R > 100 && c.B < c.R / 3, null, Perfil);
        Assert.True(eixo.Count > 100);
        Assert.All(eixo, p => Assert.InRange(p.Y, 73, 77));
    }

    [Fact]
    public void Aguarda_Duas_Amostras_De_Localizador()
    {
        var amostras = new[] { (5.0, 0.0, true), (9, 50, false), (1, 0, false) };
        // Only one localizer sample, so no profile is drawn and the bright text must centre near
        // (200, 75).
        Assert.Empty(Pixels(Verde, null, amostras));
        var texto = Pixels(c => c.R + c.G + c.B > 150, null, amostras);
        Assert.InRange(texto.Min(p => p.X) + texto.Max(p => p.X), 390, 410);
        Assert.InRange(texto.Min(p => p.Y) + texto.Max(p => p.Y), 140, 160);
    }

    [Fact]
    public void Limpar_Apaga_O_Perfil() => Assert.Empty(Pixels(Verde, c => c.Limpar(), Perfil));

    [Fact]
    public void Descarta_A_Mais_Antiga_Apos_600()
    {
        // The off-scale first sample must drop out once 600 more arrive, running from 10 down to
        // about 0.02 NM.
        var amostras = new[] { (100.0, 127.0, true) }.Concat(Enumerable.Range(0, 600).Select(i => (10 - i / 60.0, 0.0, true)));
        var verdes = Pixels(Verde, null, amostras.ToArray());
        Assert.All(verdes, p => Assert.InRange(p.Y, 70, 80));
        Assert.Contains(verdes, p => p.X < 10);
    }

    [Fact]
    public void Cdi_Alem_De_127_Fica_Na_Borda()
    {
        // CDI of ±500 must land in the same edge rows as ±127.
        var verdes = Pixels(Verde, null, (10, 500, true), (5, -500, true), (0, 0, true));
        Assert.InRange(verdes.Min(p => p.Y), 3, 7);
        Assert.InRange(verdes.Max(p => p.Y), 142, 146);
    }
}
