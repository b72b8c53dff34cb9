/*
 * Shows or hides the object it sits on through SetActive.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public void Enable() => gameObject.SetActive(true);
    public void Disable() => gameObject.SetActive(false);
}
