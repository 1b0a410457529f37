/*
 * Holds a shared palette of skin, hair and shoe colours and picks from it. Skin tones exist in a
 * 3D and a 2D variant, and every skin picker returns the one matching Game.is3D. SelectRandomHair
 * takes a skin colour from these pickers and uses it both as a possible hair colour and to limit
 * the choices.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Oyuncunun skinColor ve hairColor değerlerini bulan class.
/// </summary>
public static class PlayerMats
{
    public static int matForma = 0;
    public static int matDeri = 1;
    public static int matSac = 2;
    public static int matAyak = 3;

    /// <summary>
    /// 3D skin tones. The d2_ fields below are the 2D counterparts returned when Game.is3D is
    /// false.
    /// </summary>
    public static Color tenAcik = Trans.MakeColor(255, 192, 141, 255);
    public static Color tenKoyu = Trans.MakeColor(184, 140, 105, 255);
    public static Color tenSiyah = Trans.MakeColor(107, 82, 62, 255);

    public static Color d2_tenAcik = Trans.MakeColor(255, 227, 205, 255);
    public static Color d2_tenKoyu = Trans.MakeColor(190, 160, 140, 255);
    public static Color d2_tenSiyah = Trans.MakeColor(165, 130, 105, 255);

    public static Color sacSari = Trans.MakeColor(255, 255, 0, 255);
    public static Color sacAcik = Trans.MakeColor(255, 97, 0, 255);
    public static Color sacSiyah = Trans.MakeColor(125, 125, 125, 255);

    public static Color ayakSiyah = Trans.MakeColor(100, 100, 100, 255);
    public static Color ayakTruncu = Trans.MakeColor(255, 125, 0, 255);
    public static Color ayakYesil = Trans.MakeColor(155, 230, 0, 255);
    public static Color ayakMavi = Trans.MakeColor(0, 145, 225, 255);

    public static Color ayakBeyaz = Trans.MakeColor(240, 240, 240, 255);
    public static Color ayakSari = Trans.MakeColor(255, 240, 0, 255);
    public static Color ayakKirmizi = Trans.MakeColor(255, 75, 0, 255);
    public static Color ayakMor = Trans.MakeColor(200, 0, 220, 255);

    public static Color ayakPembe = Trans.MakeColor(235, 0, 185, 255);
    public static Color ayakTurkuaz = Trans.MakeColor(30, 210, 255, 255);

    private static Dictionary<string, int> dg;

    public static Color SelectSkin(string country)
    {
        // Country codes not listed here, including null, get the light tone.
        switch (country)
        {
            case "br":
            case "pt":
                return Game.is3D ? tenKoyu : d2_tenKoyu;
            case "ci":
            case "cm":
            case "gh":
            case "ng":
            case "sn":
                return Game.is3D ? tenSiyah : d2_tenSiyah;
            default:
                return Game.is3D ? tenAcik : d2_tenAcik;
        }
    }

    public static Color SelectRandomSkin()
    {
        int index = Geom.Randomize(0, 3);

        // Results other than 1 and 2 select the light tone, so that tone covers every remaining
        // value Geom.Randomize can return.
        switch (index)
        {
            case 1: return Game.is3D ? tenKoyu : d2_tenKoyu;
            case 2: return Game.is3D ? tenSiyah : d2_tenSiyah;
            default: return Game.is3D ? tenAcik : d2_tenAcik;
        }
    }

    public static Color SelectRandomHair(Color skinColor)
    {
        Color result = sacSiyah;
        int index = Geom.Randomize(0, 4);

        // Case 3 reuses the skin colour as the hair colour. Any result outside 0 to 3 keeps the
        // black default.
        switch (index)
        {
            case 0: result = sacSari; break;
            case 1: result = sacAcik; break;
            case 2: result = sacSiyah; break;
            case 3: result = skinColor; break;
        }

        // Yellow hair is kept only with the light tone of either variant and becomes black
        // otherwise. The comparison is exact, so a skin colour not taken from these fields counts
        // as not light.
        if (skinColor != tenAcik && skinColor != d2_tenAcik && result == sacSari)
            result = sacSiyah;

        return result;
    }

    public static Color RandomShoeColor()
    {
        int index = Geom.Randomize(0, 7);

        // Index 3 and any value outside 0 to 6 both give black.
        switch (index)
        {
            case 0: return ayakBeyaz;
            case 1: return ayakMavi;
            case 2: return ayakSari;
            case 3: return ayakSiyah;
            case 4: return ayakTruncu;
            case 5: return ayakTurkuaz;
            case 6: return ayakYesil;

            default: return ayakSiyah;
        }
    }

}
