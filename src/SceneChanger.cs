/*
 * On wake, applies the current scene's look. It loads the road and bottom textures named in that
 * scene's data into the shared materials and sets the Directional light object's intensity. It
 * then publishes the scene's itemSkin in the static index that ItemSkin reads, and resets
 * loadIndex to 0.
 */
using UnityEngine;
using GameDataEditor;

public class SceneChanger : MonoBehaviour
{
    public Material road;
    public Material cliff;
    public Material two;
    public Material ground;
    public Material bottom;
    public static int loadIndex;
    public static int index=0;
    void Awake ()
    {
        loadIndex = 0;
        FreashScene();
        GDESceneDataData sceneData;
        (Main.Sington().GetGameDate())
            .TryGetCustom(Main.Sington().GetUserData().nowScene, out sceneData);
        index = sceneData.itemSkin;
    }
    [ContextMenu("FreashScene")]
    public void FreashScene()
    {
        GDESceneDataData sceneData;
        (Main.Sington().GetGameDate())
            .TryGetCustom(Main.Sington().GetUserData().nowScene, out sceneData);
        // Textures are set on material assets, so every object using these materials changes.
        road.SetTexture("_MainTex", (Texture)(Resources.Load(sceneData.roadTexture)));
       
        bottom.SetTexture("_MainTex", (Texture)Resources.Load(sceneData.bottomTexture));
        GameObject.Find("Directional light").GetComponent<Light>().intensity = sceneData.light;
    }
}
