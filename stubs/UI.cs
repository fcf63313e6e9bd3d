// Stand-in for Unity's UI buttons and images.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// No pointer input clicks a Button here, unlike Unity UI; only onClick.Invoke fires it.
    /// </summary>
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public readonly Events.UnityEvent onClick = new();
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount;
    }
}
