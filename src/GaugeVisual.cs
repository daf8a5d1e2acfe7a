/*
 * Centers a string on a point by measuring it and shifting the draw origin back by half its width
 * and height.
 */
using System.Drawing;

namespace AeroToolkitPiloto;

public static class GaugeVisual
{
    // Desenha o texto centralizado no ponto dado.
    public static void DesenharTextoCentralizado(Graphics g, string texto, Font fonte, Brush pincel, PointF centro)
    {
        var tamanho = g.MeasureString(texto, fonte);
        g.DrawString(texto, fonte, pincel, centro.X - tamanho.Width / 2, centro.Y - tamanho.Height / 2);
    }
}
