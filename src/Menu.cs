/*
 * Controls an Animator-driven panel: IsOpen reads and writes the animator's "IsOpen" bool, and
 * Awake stretches the panel to its anchors by zeroing both offsets. The remaining methods hide
 * this panel, or another active object found by name.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	private Animator _animator;

    public bool IsOpen
    {
        get
        {
            return _animator.GetBool("IsOpen");
        }
        set
        {
            _animator.SetBool("IsOpen", value);
        }
    }

    public void Awake()
    {
        _animator = this.GetComponent<Animator>();
        var imageTransform = this.GetComponent<RectTransform>();
        imageTransform.offsetMin = imageTransform.offsetMax = new Vector2(0f, 0f);
    }

    public void ResetObject()
    {
        this.gameObject.SetActive(false);
    }

    public void DisableObject(string gameObjectName)
    {
        GameObject gameobj = GameObject.Find(gameObjectName);
        if (gameobj != null)
        {
            if (gameobj.activeSelf)
            {
                gameobj.SetActive(false);
            }
        }
    }
}
