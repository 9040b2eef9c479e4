/*
 * Converts between Unity colours and hue, saturation and value, all three in the 0 to 1 range, and
 * unpacks a colour stored as one 32-bit integer. RGBToHSV picks the largest channel and hands the
 * work to RGBToHSVHelper, while HSVToRGB reverses the conversion by hue sector.
 */
using System;
using UnityEngine;

public static class ColorUtility
{

    #region RGBtoHSV

     

    public static void RGBToHSV(this Color rgbColor, out float H, out float S, out float V)
    {
        // Blue must be strictly largest to win and green must beat red, so ties fall to red;
        // yellow (1,1,0) takes the red branch and ends with hue 1/6.
        if (rgbColor.b > rgbColor.g && rgbColor.b > rgbColor.r)
        {
            RGBToHSVHelper(4f, rgbColor.b, rgbColor.r, rgbColor.g, out H, out S, out V);
        }
        else
        {
            if (rgbColor.g > rgbColor.r)
            {
                RGBToHSVHelper(2f, rgbColor.g, rgbColor.b, rgbColor.r, out H, out S, out V);
            }
            else
            {
                RGBToHSVHelper(0f, rgbColor.r, rgbColor.g, rgbColor.b, out H, out S, out V);
            }
        }
    }

    private static void RGBToHSVHelper(float offset, float dominantcolor, float colorone, float colortwo, out float H, out float S, out float V)
    {
        V = dominantcolor;
        if (V != 0f)
        {
            float minColor;
            if (colorone > colortwo)
            {
                minColor = colortwo;
            }
            else
            {
                minColor = colorone;
            }
            float delta = V - minColor;
            if (delta != 0f)
            {
                S = delta / V;
                // Hue is the sector offset plus the signed spread of the other two channels;
                // magenta (1,0,1) gives 0 + (0-1)/1 = -1, then -1/6, which wraps to 5/6.
                H = offset + (colorone - colortwo) / delta;
            }
            else
            {
                // All channels are equal here, giving a gray with no saturation whose hue is just
                // the offset divided by 6.
                S = 0f;
                H = offset + (colorone - colortwo);
            }
            H /= 6f;
            if (H < 0f)
            {
                H += 1f;
            }
        }
        else
        {
            // Black gets zero hue and zero saturation.
            S = 0f;
            H = 0f;
        }
    }

    #endregion

    public static Color HSVToRGB(float H, float S, float V)
    {
        return HSVToRGB(H, S, V, true);
    }

    public static Color HSVToRGB(float H, float S, float V, bool hdr)
    {
        // Starting from white keeps alpha at 1 on every path.
        Color result = Color.white;
        if (S == 0f)
        {
            result.r = V;
            result.g = V;
            result.b = V;
            return result;
        }
        if (V == 0f)
        {
            result.r = 0f;
            result.g = 0f;
            result.b = 0f;
            return result;
        }
        result.r = 0f;
        result.g = 0f;
        result.b = 0f;
        float saturation = S;
        float value = V;
        float scaledHue = H * 6f;
        int sector = (int)Mathf.Floor(scaledHue);
        float fraction = scaledHue - sector;
        float low = value * (1f - saturation);
        float falling = value * (1f - saturation * fraction);
        float rising = value * (1f - saturation * (1f - fraction));
        // Shifting by one lets hues from -1/6 up to just under 7/6 land in a case; cases 0 and 6,
        // and cases 1 and 7, are the same sector reached by wrap, and any sector outside the cases
        // leaves black. For H=1/3 and S=V=1, sector 2 reaches case 3 and gives pure green.
        switch (sector + 1)
        {
            case 0:
                result.r = value;
                result.g = low;
                result.b = falling;
                break;
            case 1:
                result.r = value;
                result.g = rising;
                result.b = low;
                break;
            case 2:
                result.r = falling;
                result.g = value;
                result.b = low;
                break;
            case 3:
                result.r = low;
                result.g = value;
                result.b = rising;
                break;
            case 4:
                result.r = low;
                result.g = falling;
                result.b = value;
                break;
            case 5:
                result.r = rising;
                result.g = low;
                result.b = value;
                break;
            case 6:
                result.r = value;
                result.g = low;
                result.b = falling;
                break;
            case 7:
                result.r = value;
                result.g = rising;
                result.b = low;
                break;
        }
        // The three-argument overload passes true, so its channels are never clamped.
        if (!hdr)
        {
            result.r = Mathf.Clamp(result.r, 0f, 1f);
            result.g = Mathf.Clamp(result.g, 0f, 1f);
            result.b = Mathf.Clamp(result.b, 0f, 1f);
        }
        return result;
    }

    public static Color GetColor(Int32 color)
    {
        // The int is read as 0xRRGGBBAA; 0x00FF00FF gives opaque green.
        byte colorR = Convert.ToByte((color >> 24) & 0xFF);
        byte colorG = Convert.ToByte((color >> 16) & 0xFF);
        byte colorB = Convert.ToByte((color >> 8) & 0xFF);
        byte colorA = Convert.ToByte(color & 0xFF);
        return new Color32(colorR, colorG, colorB, colorA);
    }
}
