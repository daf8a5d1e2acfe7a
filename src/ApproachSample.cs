namespace AeroToolkitPiloto;

// Uma amostra do aproach: sinal de localizador, distancia DME (NM) e desvio bruto do CDI (±127 = fundo de escala).
public class ApproachSample
{
    public bool TemLocalizador { get; set; }
    public double DmeNm { get; set; }
    public double CdiRaw { get; set; }
}
