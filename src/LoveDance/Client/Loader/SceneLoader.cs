/*
 * A coroutine that swaps the stage scene. It destroys the current scene's root if there is one,
 * waits one frame, then creates an empty root object named sceneName that carries CSceneBehaviour.
 */
using System.Collections;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 场景的加载器：换一个场景时原来的场景销毁，新场景的根物体带着CSceneBehaviour
    /// </summary>
    public static class SceneLoader
    {
        /// <summary>
        /// 换到舞台场景。原来场景的根物体在这一帧结束时销毁，下一帧新场景出现，成为CSceneBehaviour.Current
        /// </summary>
        public static IEnumerator LoadStageScene(string sceneName)
        {
            if (CSceneBehaviour.Current != null)
            {
                Object.Destroy(CSceneBehaviour.Current.gameObject);
            }
            // Object.Destroy takes effect at the end of the frame, so waiting here keeps the old
            // root and the new one from existing at the same time.
            yield return null;

            GameObject scene = new GameObject(sceneName);
            scene.AddComponent<CSceneBehaviour>();
        }
    }
}
