/*
 * Writes snapshots of the textures and animation clips currently loaded, one log file per call, so
 * that logs from two runs can be compared to find assets that stay in memory. Each file goes into
 * CommonValue.LogDir, named from the caller's prefix, a kind tag and the time since startup, and
 * overwrites any file of that name.
 */
using UnityEngine;
using System.IO;
using LoveDance.Client.Common;

/// <summary>
/// 用于内存泄漏的检测---- 该类使用，需要先编译已经能生成不泄漏内存的版本记录日志 ，在对比不泄漏的版本中，加入新的改动的泄漏的内存log
/// 记录所有当前的紋理 里面的内容仅供参考较为底层，可能会产生和打包体积相关的美术经验紋理 
/// </summary>
public class MemoryLeadDebugLog
{
    ///  记录所有当前的紋理 里面的内容仅供参考较为底层，可能会产生和打包体积相关的美术经验紋理 
     ///　文件名
    public static void RecordAllCurrentTexture(string filename)
    {
        StreamWriter sw = new StreamWriter(CommonValue.LogDir+ filename + "Tex" + Time.realtimeSinceStartup.ToString() + ".log",false, CommonFunc.GetCharsetEncoding());
        using (sw)
        { 
            // FindObjectsOfTypeAll also returns loaded assets that are not in any scene.
            Texture[] TextureArray= (Texture[])Resources.FindObjectsOfTypeAll(typeof(Texture));
            sw.WriteLine(TextureArray.Length);
            foreach(Texture temp in TextureArray)
            {
                sw.WriteLine(temp.name);
                // Only objects whose exact type is Texture2D are logged by name alone; every other
                // texture type adds its type name and size.
                if(temp.GetType() != typeof(Texture2D))
                {
                    sw.WriteLine("\t" + temp.GetType().Name);
                    sw.WriteLine("\twidth" + temp.width);
                    sw.WriteLine("\theight" + temp.height);
                }
            }
            sw.Close();
        }
    }

    public static void RecordAllCurrentAnimation(string filename)
    {

        StreamWriter sw = new StreamWriter(CommonValue.LogDir+ filename + "Ani" + Time.realtimeSinceStartup.ToString() + ".log",false, CommonFunc.GetCharsetEncoding());
        using (sw)
        {
            AnimationClip[] TextureArray = (AnimationClip[])Resources.FindObjectsOfTypeAll(typeof(AnimationClip));
            foreach (AnimationClip temp in TextureArray)
            {
                sw.WriteLine(temp.name);
            }
            sw.Close();
        }
    }
}
