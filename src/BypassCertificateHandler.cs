using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Classe para ignorar o erro de certificado SSL do XAMPP
/// </summary>
public class BypassCertificateHandler : CertificateHandler
{
    protected override bool ValidateCertificate(byte[] certificateData)
    {
        return true;
    }
}
