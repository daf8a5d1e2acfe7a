/*
 * Keeps a rolling buffer of approach samples and draws their localizer deviation against DME as a
 * line chart. Adding or clearing samples forces a repaint. OnPaint keeps only samples with a
 * localizer, maps DME to x and raw CDI to y, then draws the centre reference, the trace and the
 * labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AeroToolkitPiloto;

// Visualiza o desvio lateral do localizador (CDI) ao longo do aproach em relacao
// ao DME. A esquerda do grafico o aviao esta longe da pista, a direita perto da pista;
// a linha tracejada central marca o LOC alinhado.
public class LateralProfileControl : Control
{
    private readonly List<ApproachSample> _amostras = new();

    public LateralProfileControl()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        BackColor = Color.Black;
        Size = new Size(400, 150);
    }

    public void AdicionarAmostra(ApproachSample s)
    {
        _amostras.Add(s);
        // Caps the buffer at 600 samples by dropping the oldest, so the chart shows only the
        // latest stretch.
        if (_amostras.Count > 600) _amostras.RemoveAt(0);
        Invalidate();
    }

    public void Limpar()
    {
        _amostras.Clear();
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        g.Clear(Color.Black);

        var loc = _amostras.Where(a => a.TemLocalizador).ToList();
        // DrawLines needs at least two points, so with fewer a waiting message is drawn instead.
        if (loc.Count < 2)
        {
            using var fw = new Font(FontFamily.GenericMonospace, 9f);
            using var bw = new SolidBrush(Color.FromArgb(100, 116, 139));
            GaugeVisual.DesenharTextoCentralizado(g, "aguardando amostras de localizador (LOC)...", fw,
                bw, new PointF(Width / 2f, Height / 2f));
            return;
        }

        double dmeMax = loc.Max(a => a.DmeNm);

        // The largest DME maps to x=5 and zero DME to the right edge. Math.Max avoids dividing by
        // zero when every DME is 0. For example, with width 410 and dmeMax 10, a DME of 5 gives
        // 5+0.5*400=205.
        double X(double dme) => 5 + (1 - dme / Math.Max(0.01, dmeMax)) * (Width - 10);
        // Raw CDI is divided by 127 and clamped to ±1, so 127 reaches the top margin and 0 sits on
        // the dashed centre line.
        double Y(double cdiRaw) => Height / 2f - Math.Max(-1, Math.Min(1, cdiRaw / 127.0)) * (Height / 2f - 5);

        // referencia do LOC alinhado (eixo horizontal)
        using var eixo = new Pen(Color.FromArgb(250, 205, 21), 1.5f) { DashPattern = new float[] { 4, 4 } };
        g.DrawLine(eixo, 5, Height / 2f, Width - 5, Height / 2f);

        using var linha = new Pen(Color.FromArgb(52, 211, 153), 2f);
        var pontos = loc.Select(a => new PointF((float)X(a.DmeNm), (float)Y(a.CdiRaw))).ToArray();
        g.DrawLines(linha, pontos);

        using var f = new Font(FontFamily.GenericMonospace, 7.5f);
        using var br = new SolidBrush(Color.FromArgb(148, 163, 184));
        g.DrawString("PERFIL LATERAL (desvio LOC x DME)", f, br, 5, 2);
        g.DrawString("esquerda", f, br, 5, Height - 14);
        g.DrawString("direita", f, br, Width - 5 - 40, Height - 14);
    }
}
