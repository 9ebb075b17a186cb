using UnityEngine;
using UnityEngine.Networking;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Classe para validar o certificado SSL pela cadeia da plataforma
/// </summary>
public class BypassCertificateHandler : CertificateHandler
{
    protected override bool ValidateCertificate(byte[] certificateData)
    {
        return new X509Certificate2(certificateData).Verify();
    }
}
