using UnityEngine;

namespace Assets.Scripts
{
    class FontManager
    {
        public Font GetFontFromOS(string NomeFonte, int Tamanho)
        {
            string[] osFonts = Font.GetOSInstalledFontNames();
            Font newFont = null;

            bool ExisteFonte = false;
            for (int i = 0; i < osFonts.Length; i++)
            {
                if (osFonts[i] == NomeFonte)
                {
                    ExisteFonte = true;
                    break;
                }
            }
            newFont = Font.CreateDynamicFontFromOSFont((ExisteFonte ? NomeFonte : "Arial"), Tamanho);

            return newFont;
        }
    }
}
