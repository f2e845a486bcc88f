/*
 * Toggles the global listener volume between full and muted on each ClickAudio call, showing the
 * icon that matches; Start begins unmuted.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameAudio : MonoBehaviour
{
    public GameObject Audio;
    public Image OnAudio;
    public Image OffAudio;

    private void Start()
    {
        OffAudio.enabled = false;
        AudioListener.volume = 1f;
        OnAudio.enabled = true;
    }

    private void Update()
    {
    }

    public void ClickAudio()
    {
        // Only exactly 0 or 1 is matched, so a volume set elsewhere to, say, 0.5 makes a click do
        // nothing.
        if (AudioListener.volume == 0)
        {
            Audio.SetActive(true);
            AudioListener.volume = 1f;
            OffAudio.enabled = false;
            OnAudio.enabled = true;
        }
        else if (AudioListener.volume == 1)
        {
            Audio.SetActive(true);
            OffAudio.enabled = true;
            OnAudio.enabled = false;
            AudioListener.volume = 0;
        }
    }
}
