/*
 * When its GameObject is destroyed, clears the sprite and graphic references on every Image,
 * Button and Toggle under it, including inactive ones and the object itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageSetToNullOnDestroy : MonoBehaviour
{

    public ImageSetToNullOnDestroy()
    {

    }
    // Use this for initialization
    void Start()
    {

    }

    void OnDestroy()
    {
        Image[] images = this.GetComponentsInChildren<Image>(true);

        Button[] buttons = this.GetComponentsInChildren<Button>(true);

        Toggle[] toggles = this.GetComponentsInChildren<Toggle>(true);

        if (images != null)
        {
            for (int i = 0; i < images.Length; i++)
            {
                Image image = images[i];
                // Entries that Unity already reports as destroyed are skipped.
                if (image == null)
                {
                    continue;
                }
                if (image != null)
                    image.sprite = null;
            }
        }
        if (buttons != null)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                Button button = buttons[i];
                if (button == null)
                {
                    continue;
                }
                // Clears image and targetGraphic. A new SpriteState holds no highlighted, pressed
                // or disabled sprites, so the button keeps no sprite references.
                button.image = null;
                button.targetGraphic = null;
                button.spriteState = new SpriteState();
            }
        }

        if (toggles != null)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                Toggle toggle = toggles[i];
                if (toggle == null)
                {
                    continue;
                }
                // Besides the same fields as a button, a toggle also drops its checkmark graphic.
                toggle.image = null;
                toggle.targetGraphic = null;
                toggle.graphic = null;
                toggle.spriteState = new SpriteState();
            }
        }
    }

}
