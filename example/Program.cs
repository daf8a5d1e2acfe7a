/*
 * Parses each line of the file in args[0] into a sample with invariant-culture numbers, adds it to
 * a lateral profile control, and shows that control in a window above a clear button.
 */
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using AeroToolkitPiloto;

// Mostra o perfil lateral das amostras do arquivo dado: "DmeNm CdiRaw TemLocalizador" por linha.
var perfil = new LateralProfileControl { Dock = DockStyle.Fill };
foreach (var linha in File.ReadAllLines(args[0]))
{
    // Splits on single spaces, so doubled spaces give empty fields that fail parsing.
    var campos = linha.Split(' ');
    perfil.AdicionarAmostra(new()
    {
        DmeNm = double.Parse(campos[0], CultureInfo.InvariantCulture),
        CdiRaw = double.Parse(campos[1], CultureInfo.InvariantCulture),
        TemLocalizador = bool.Parse(campos[2])
    });
}
var limpar = new Button { Text = "Limpar", Dock = DockStyle.Bottom };
limpar.Click += (_, _) => perfil.Limpar();
using var janela = new Form { Text = "Perfil lateral", Width = 450, Height = 250 };
janela.Controls.Add(perfil);
janela.Controls.Add(limpar);
Application.Run(janela);
