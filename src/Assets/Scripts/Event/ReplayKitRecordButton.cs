/*
 * Only holds a button image and a sprite; it has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplayKitRecordButton : MonoBehaviour
{
    public Image buttonImage;
    public Sprite recSprite;
}
