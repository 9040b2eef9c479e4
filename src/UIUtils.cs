/*
 * Null-tolerant helpers used by UI code. Each one checks its target for null, then sets text,
 * sprite, color, position, scale, rotation, active state, enabled state, texture or message
 * target. The bool-returning helpers report whether anything was set. Text helpers resolve ids
 * through SystemTips. Sprite and texture helpers also rescale the transform via
 * GlobalFunc.SpriteScale or CommonFunc.GetTextureScale. Array overloads run the single-item
 * version on each element through CommonFunc.ForEach.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;

public static class UIUtils
{
    /// <summary>
    /// 输入框显示功能
    /// </summary>
    /// <param name="input"></param>
    /// <param name="id"></param>
    /// <param name="argus"></param>
    /// <returns></returns>
    public static bool InputShow(UIInput input, string id, params object[] argus)
    {
        bool isSuccess = false;

        if (input != null)
        {
            // A null or empty id is written to the text unchanged. Any other id is looked up
            // through SystemTips together with argus.
            input.text = string.IsNullOrEmpty(id) ? id : SystemTips.GetTipsContent(id, argus);
            isSuccess = true;
        }

        return isSuccess;
    }

    /// <summary>
    /// 文本显示功能
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="label"></param>
    /// <param name="obj">文本内容</param>
    /// <returns></returns>
    public static bool LabelShow<T>(this UILabel label, T obj)
    {
        if (label != null)
        {
            // The input is shown as its ToString(), so obj must not be null.
            label.text = obj.ToString();
            return true;
        }

        return false;
    }

    public static bool LabelShow<T>(UILabel[] labels, T obj)
    {
        // ret starts true, so an empty array returns true. A null label makes the result false,
        // but the remaining labels are still set.
        bool ret = true;
        CommonFunc.ForEach(labels, delegate(UILabel lbl)
        {
            if (!LabelShow<T>(lbl, obj))
            {
                ret = false;
            }
        });

        return ret;
    }
     
    /// <summary>
    /// 文本显示功能
    /// </summary>
    /// <param name="label"></param>
    /// <param name="id">提示Id</param>
    /// <returns></returns>
    public static bool LabelShow(UILabel label, string id, params object[] arParam)
    {
        if (label != null)
        {
            // Same id handling as InputShow: a null or empty id is written as is, and anything
            // else goes through SystemTips.
            label.text = string.IsNullOrEmpty(id) ? id : SystemTips.GetTipsContent(id, arParam);
            return true;
        }

        return false;   
    }

    /// <summary>
    /// 图片显示功能
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="spriteName">图片id</param>
    /// <returns></returns>
    public static bool SpriteShow(UISprite sprite, string spriteName)
    {
        if (sprite != null)
        {
            // The scale comes from the sprite's current atlas, so that atlas must already be set.
            sprite.spriteName = spriteName;
            // 获取缩放比例
            sprite.cachedTransform.localScale = GlobalFunc.SpriteScale(sprite.atlas, spriteName);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 图片显示功能
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="atlas"></param>
    /// <param name="spriteName"></param>
    /// <returns>显示是否成功</returns>
    public static bool SpriteShow(UISprite sprite, UIAtlas atlas, string spriteName)
    {
        if (sprite == null)
        {
            return false;
        }

        // The atlas is assigned before any check below, so it stays changed even when the method
        // returns false.
        sprite.atlas = atlas;

        //当没设置图集时也可以显示成功，必须等于null.
        if (atlas == null)
        {
            return true;
        }

        // Only a name found in the atlas is applied and rescaled.
        if (atlas.GetSprite(spriteName) != null)
        {
            sprite.spriteName = spriteName;
            // 获取sprite对应纹理的缩放比例
            sprite.cachedTransform.localScale = GlobalFunc.SpriteScale(atlas, spriteName);
        }
        else
        {
            // A non-empty name missing from the atlas returns false and keeps the old spriteName.
            // A null or empty name is applied without rescaling and returns true.
            if (!string.IsNullOrEmpty(spriteName))
            {
                return false;
            }
            sprite.spriteName = spriteName;
        }
        return true;
    }

    /// <summary>
    /// 纯色UI控件显示
    /// </summary>
    /// <param name="widget"></param>
    /// <param name="color"></param>
    /// <returns></returns>
    public static bool SetWidgetColor(UIWidget widget, Color color)
    {
        bool flag = (widget != null);
        if (flag)
        {
            widget.color = color;
        }
        return flag;
    }

    /// <summary>
    /// 设置物体的z坐标
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="z"></param>
    public static void SetZPos(UIWidget obj, float z)
    {
        // A UIWidget argument binds to this overload rather than the Component one, because it is
        // the more specific type. It goes through cachedTransform.
        if (obj != null && obj.cachedTransform != null)
        {
            Vector3 pos = obj.cachedTransform.localPosition;
            pos.z = z;
            obj.cachedTransform.localPosition = pos;
        }
    }

    /// <summary>
    /// 设置物体的z坐标
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="z"></param>
    public static void SetZPos(Component obj, float z)
    {
        if (obj != null)
        {
            Vector3 pos = obj.transform.localPosition;
            pos.z = z;
            obj.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// 设置物体的z坐标
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="z"></param>
    public static void SetZPos(GameObject obj, float z)
    {
        if (obj != null)
        {
            Vector3 pos = obj.transform.localPosition;
            pos.z = z;
            obj.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Object显示、隐藏功能
    /// </summary>
    /// <param name="obj"></param>
    public static void SetActive<T>(T obj, bool isShow) where T : Component
    {
        if (obj != null)
        {
            // Deactivating the GameObject hides everything on it, not just the component T.
            obj.gameObject.SetActive(isShow);
        }
    }

    public static void SetActive<T>(T[] objs, bool isShow) where T : Component
    {
        // Returns nothing, so null elements are skipped silently.
        CommonFunc.ForEach(objs, delegate(T obj) { SetActive<T>(obj, isShow); });
    }

    /// <summary>
    /// GameObject显示、隐藏功能
    /// </summary>
    /// <param name="obj"></param>
    public static bool SetActive(GameObject obj, bool isShow)
    {
        if (obj != null)
        {
            obj.SetActive(isShow);
            return true;
        }
        
        return false;   
    }

    /// <summary>
    /// 对GameObject显示/隐藏进行切换
    /// </summary>
    /// <param name="obj"></param>
    public static void SetInverseActive(GameObject obj)
    {
        if (obj != null)
        {
            // Flips activeSelf, so an object under an inactive parent stays hidden even after
            // being toggled on.
            obj.SetActive(!obj.activeSelf);
        }
    }

    /// <summary>
    /// 对Component显示/隐藏进行切换
    /// </summary>
    /// <param name="obj"></param>
    public static void SetInverseActive<T>(T obj) where T : Component
    {
        if (obj != null)
        {
            obj.gameObject.SetActive(!obj.gameObject.activeSelf);
        }
    }

    /// <summary>
    /// Collider enable状态设置
    /// </summary>
    /// <param name="col"></param>
    /// <param name="enabled"></param>
    /// <returns></returns>
    public static bool ColliderEnable(Collider col, bool enabled)
    {
        if (col != null)
        {
            col.enabled = enabled;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Collider enable状态设置
    /// </summary>
    /// <param name="col"></param>
    /// <param name="enabled"></param>
    /// <returns></returns>
    public static bool ColliderEnable(BoxCollider col, bool enabled)
    {
        if (col != null)
        {
            col.enabled = enabled;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 将一个对象挂在另外一个对象下
    /// </summary>
    /// <param name="trans">目标对象</param>
    /// <param name="parent">被赋给目标对象的对象</param>
    public static bool SetParents(this Transform trans, Transform parent)
    {
        if (trans != null && parent != null)
        {
            // Assigning parent keeps the world transform and recomputes localScale, so the scale
            // is saved and restored. For example, a root child of scale 2 moved under a parent of
            // scale 0.5 would get local scale 4; restoring gives 2. Position and rotation snap to
            // the parent's origin.
            Vector3 scale = trans.localScale;
            trans.parent = parent;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = scale;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 设置组件的局部大小
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="scale"></param>
    /// <returns></returns>
    public static bool SetLocalScale(Transform trans, float scale)
    {
        // A uniform value such as 2 becomes (2,2,2).
        return SetLocalScale(trans, scale * Vector3.one);
    }

    /// <summary>
    /// 设置GameObject的局部大小
    /// </summary>
    /// <param name="go"></param>
    /// <param name="scale"></param>
    /// <returns></returns>
    public static bool SetLocalScale(GameObject go, Vector3 scale)
    {
        if (go != null)
        {
            go.transform.localScale = scale;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 设置组件的局部大小
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="scale"></param>
    /// <returns></returns>
    public static bool SetLocalScale(Transform trans, Vector3 scale)
    {
        if (trans != null)
        {
            trans.localScale = scale;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 设置组件的位置
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="vec3"></param>
    public static void SetPersition(Transform trans, Vector3 vec3)
    {
        if (trans != null)
        {
            trans.position = vec3;
        }
    }

    /// <summary>
    /// 设置GameObject的局部位置
    /// </summary>
    /// <param name="go"></param>
    /// <param name="vec3"></param>
    public static void SetLocalPersition(GameObject go, Vector3 vec3)
    {
        if (go != null)
        {
            go.transform.localPosition = vec3;
        }
    }

    /// <summary>
    /// 设置组件的局部位置
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="vec3"></param>
    public static void SetLocalPersition(Transform trans, Vector3 vec3)
    {
        if (trans != null)
        {
            trans.localPosition = vec3;
        }
    }

    /// <summary>
    /// 设定组件的局部角度
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="vec3"></param>
    public static bool SetLocalRotation(Transform trans, Vector3 vec3)
    {
        if (trans != null)
        {
            // vec3 is Euler angles in degrees, for example (0,0,90) turns 90 degrees about z.
            trans.localRotation = Quaternion.Euler(vec3);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 将一组组件对象的旋转角度
    /// </summary>
    /// <param name="transes"></param>
    /// <param name="vec3"></param>
    public static bool SetLocalRotation(Transform[] transes, Vector3 vec3)
    {
        // Same aggregation as the label array overload: an empty array gives true, and one null
        // element gives false.
        bool ret = true;
        CommonFunc.ForEach(transes, delegate(Transform trans)
        {
            if (!SetLocalRotation(trans, vec3))
            {
                ret = false;
            }
        });
        return ret;
    }

    /// <summary>
    /// 设置按钮是否可以点击
    /// </summary>
    /// <param name="btn"></param>
    /// <param name="enabled"></param>
    public static bool SetButtonEnable(this UIImageButton btn, bool enabled)
    {
        if (btn != null)
        {
            btn.isEnabled = enabled;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 重新执行UITween动画
    /// </summary>
    /// <param name="tweener"></param>
    /// <returns></returns>
    public static bool ReExecuteUITweener(UITweener tweener)
    {
        if (tweener != null)
        {
            // The object is activated first so the tween can run. Reset then Play(true) restarts a
            // finished tween forward from its start.
            tweener.gameObject.SetActive(true);
            tweener.Reset();
            tweener.Play(true);
            return true;
        }
       
        return false;
    }

    public static bool SetEnable(Behaviour behaviour, bool enabled)
    {
        if (behaviour != null)
        {
            behaviour.enabled = enabled;
            return true;
        }

        return false;
    }

    public static bool SetEnable(UIImageButton imageBtn, bool enabled)
    {
        if (imageBtn != null)
        {
            // UIImageButton is switched through isEnabled rather than Behaviour.enabled, matching
            // SetButtonEnable.
            imageBtn.isEnabled = enabled;
            return true;
        }

        return false;
    }

    public static bool SetTextureMaterial(UITexture texture, Material mat)
    {
        if (texture != null)
        {
            texture.material = mat;
            return true;
        }

        return false;
    }

    public static bool SetTextureMainTexture(UITexture texture, Texture tex)
    {
        if (texture != null)
        {
            // A null tex clears the texture but leaves the scale as it was.
            texture.mainTexture = tex;
            if (tex != null)
            {
                texture.cachedTransform.localScale = CommonFunc.GetTextureScale(tex);
            }
            return true;
        }

        return false;
    }

    public static bool SetAspectRatioMainTexture(UITexture texture, Texture tex, bool aspectRatio)
    {
        if (texture != null)
        {
            if (tex != null)
            {
                Vector3 scale = CommonFunc.GetTextureScale(tex);
                // Keeps the current height and scales the width to match. For example, a texture
                // scale of (200,100,1) with a current y of 50 gives ratio 0.5 and scale
                // (100,50,1). z keeps the texture's value.
                if (aspectRatio)
                {
                    float ratio = texture.cachedTransform.localScale.y / scale.y;
                    scale = Vector3.Scale(scale, new Vector3(ratio, ratio, 1));
                }
                texture.cachedTransform.localScale = scale;
            }

            // With a null tex, the scale is untouched and only the texture is cleared.
            texture.mainTexture = tex;
            return true;
        }
        return false;

    }

    public static bool SetTextureColor(UITexture texture, Color col)
    {
        if (texture != null)
        {
            texture.color = col;
            return true;
        }
        return false;
    }

    public static bool SetButtonMessageTarget<T>(UIButtonMessage buttonMsg, T targetObj) where T : Component
    {
        if (buttonMsg != null && targetObj != null)
        {
            // The message target is the component's GameObject. Both arguments must be non-null or
            // nothing changes.
            buttonMsg.target = targetObj.gameObject;
            return true;
        }

        return false;
    }
}
