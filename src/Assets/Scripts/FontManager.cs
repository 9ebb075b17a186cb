/*
 * Builds a dynamic font at the requested size from the operating system's installed fonts. The
 * name must match an installed font exactly, or Arial is used instead.
 */
using UnityEngine;

namespace Assets.Scripts
{
    class FontManager
    {
        public Font GetFontFromOS(string NomeFonte, int Tamanho)
        {
            string[] osFonts = Font.GetOSInstalledFontNames();

            bool ExisteFonte = false;
            for (int i = 0; i < osFonts.Length; i++)
            {
                if (osFonts[i] == NomeFonte)
                {
                    ExisteFonte = true;
                    break;
                }
            }
            return Font.CreateDynamicFontFromOSFont((ExisteFonte ? NomeFonte : "Arial"), Tamanho);
        }
    }
}
