// Stand-in for NGUI: only the members the game calls. It draws nothing; tweens only take their
// settings, and AddChild and DestroyChildren change the object tree as NGUI does.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
    public float fillAmount = 1f;

    public void MakePixelPerfect()
    {
    }
}

public class UIInput : MonoBehaviour
{
}

public class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;

    public void PlayForward()
    {
    }

    public void PlayReverse()
    {
    }

    public void ResetToBeginning()
    {
    }
}

public class TweenAlpha : UITweener
{
}

public class TweenScale : UITweener
{
}

public class TweenPosition : UITweener
{
    public Vector3 to;
}

public static class NGUITools
{
    /// <summary>A copy of the prefab, placed under the parent.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = Object.Instantiate(prefab);
        child.transform.parent = parent.transform;
        return child;
    }

    public static void DestroyChildren(Transform parent)
    {
        while (parent.childCount > 0)
        {
            Object.Destroy(parent.GetChild(0).gameObject);
        }
    }
}
