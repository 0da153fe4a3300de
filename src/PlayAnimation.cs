using UnityEngine;

public class PlayAnimation : MonoBehaviour
{
    public Animation animation;
    /// <summary>
    /// Plays the component's default clip once when the object starts.
    /// </summary>
    private void Start()
    {
        animation.Play();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
