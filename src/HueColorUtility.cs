/*
 * Builds textures filled with a full hue gradient, red through yellow, green, cyan, blue and
 * magenta back to red, laid out across the width or up the height. CreateTexture picks one of two
 * colour-array builders, and each splits its axis into six linear segments between neighbouring
 * entries of Sections.
 */
using UnityEngine;

public class HueColorUtility
{
    private static readonly Color[] Sections = new Color[] { Color.red, Color.yellow, Color.green, Color.cyan, Color.blue, Color.magenta, Color.red };

    /// <summary>
    /// 创建纯色HUE输出
    /// </summary>
    public static Texture2D CreateTexture(int TexPixelWdith, int TexPixelHeight, bool isHorizontal)
    {
        Texture2D tex = new Texture2D(TexPixelWdith, TexPixelHeight, TextureFormat.RGB24, true);
        Color[] colors = isHorizontal ? CalcHorizontalArrayColor(TexPixelWdith, TexPixelHeight) : CalcVerticleArrayColor(TexPixelWdith, TexPixelHeight);
        tex.SetPixels(colors);
        // Apply uploads the pixels and, since mipmaps are enabled, rebuilds them as well.
        tex.Apply();
        return tex;
    }

    /// <summary>
    /// 计算纵向的颜色输出
    /// </summary>
    static Color[] CalcVerticleArrayColor(int TexPixelWdith, int TexPixelHeight)
    {
        Color[] colors = new Color[TexPixelHeight * TexPixelWdith];
        // SetPixels reads the array row by row from the bottom, so this gradient starts red at the
        // bottom row.
        int interval = (TexPixelHeight - 1) / (Sections.Length - 1); //计算区间内的像素数
        int pixels;
        for (int i = 0, maxCout = Sections.Length - 2; i <= maxCout; i++)
        {
            if (i == maxCout)
            {
                pixels = TexPixelHeight - 1 - i * interval; //最后一个区间
            }
            else
            {
                pixels = interval;
            }
            Color piexlColor = (Sections[i + 1] - Sections[i]) / pixels;
            for (int j = 0, startX = i * interval; j <= pixels; j++)
            {
                Color linearColor = Sections[i] + piexlColor * j;
                for (int k = 0; k < TexPixelWdith; k++)
                {
                    colors[(j + startX) * TexPixelWdith + k] = linearColor;
                }
            }
        }
        return colors;
    }

    //横向
    static Color[] CalcHorizontalArrayColor(int TexPixelWdith, int TexPixelHeight)
    {
        Color[] colors = new Color[TexPixelWdith * TexPixelHeight];   //颜色数组 count=texture.Width*texture.Height
        // For a width of 256, interval is 255/6 = 42, so the first five segments start at 0, 42,
        // 84, 126 and 168.
        int interval = (TexPixelWdith - 1) / (Sections.Length - 1); //计算区间内的像素数，因为最后的一个下标是总像素数减1，固要减1，整形除法默认向下截取，如果需要要加1；
        int pixels;
        for (int j = 0; j < TexPixelHeight; j++) //总高度
        {
            for (int i = 0, maxCout = Sections.Length - 2; i <= maxCout; i++) //有几个像素区间(6个)
            {
                if (i == maxCout)
                {
                    // The last segment takes the rounding remainder: 255 - 5*42 = 45 steps, ending
                    // exactly on the final column.
                    pixels = TexPixelWdith - 1 - i * interval; //计算最后一个区间内的像素数；实际应是Texture.Widht-1 - i * interval(i等于5时)
                }
                else
                {
                    pixels = interval;
                }
                Color piexlColor = (Sections[i + 1] - Sections[i]) / pixels; //计算相邻颜色的像素级色差    例如红 到黄，两点色差除以像素数得到每一个像素上需要改变的颜色值，满足线性条换效果，
                // Each segment writes pixels+1 entries, so its last pixel is overwritten by the
                // next segment's first, which has the same colour.
                for (int k = 0, startX = i * interval; k <= pixels; k++) //当前像素  startX从0个开始，依次增加，循环一次+interval 个
                {
                    Color linearColor = Sections[i] + piexlColor * k; //当前像素颜色
                    colors[j * TexPixelWdith + k + startX] = linearColor;
                }
            }
        }
        return colors;
    }
}
