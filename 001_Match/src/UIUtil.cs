/*
 * Static helpers for Unity UI that null-check their target and then set active state,
 * interactability, sprites, colors, text, slider values or event listeners; several are extension
 * methods. Text setters turn literal backslash-n sequences into newlines and rewrite colorid tags
 * into rich-text color tags using ColorRegister. Integer overloads look up the string through
 * Manage.Utility before delegating to the string overloads. Atlas helpers work through an
 * AtlasImage component on the same GameObject.
 */
using UnityEngine;



using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using UnityEngine.Video;

public static class UIUtil
{

    #region OpenClose
    /// <summary>
    /// Checks activeSelf first so that SetActive is called only when the state actually changes.
    /// </summary>
    public static void SetActive(GameObject go, bool value)
    {
        if (null != go && go.activeSelf != value)
        {
            go.SetActive(value);
        }
    }

    public static void SetActive(MonoBehaviour gc, bool value)
    {
        if (null != gc)
        {
            SetActive(gc.gameObject, value);
        }
    }

    public static void SetActive(UIBase ui, bool value)
    {
        if (null != ui)
        {
            ui.SetActive(value);
        }
    }
    #endregion OpenClose


    #region Button

    /// <summary>
    /// A missing Button component is skipped without logging.
    /// </summary>
    public static void SetButtonEnabled(GameObject go, bool value)
    {
        if (null != go)
        {
            Button btn = go.GetComponent<Button>();
            if (null != btn)
            {
                SetButtonEnabled(btn, value);
            }
        }
    }

    public static void SetButtonEnabled(Button btn, bool value)
    {
        if (null != btn)
        {
            btn.interactable = value;
        }
    }

    #endregion Button

    #region Toggle

    public static void SetToggleEnabled(Toggle toggle, bool value)
    {
        if (null != toggle)
        {
            toggle.interactable = value;
        }
    }

    #endregion Toggle

    #region Image

    /// <summary>
    /// Loads the sprite as a Texture resource through AssetManager; if the load returns null, the
    /// overload below leaves the image unchanged.
    /// </summary>
    public static Image SetImage(this Image image, string contents, string path, string name, bool isNativeSize = true)
    {
        if (null != image)
        {
            Sprite changeImage = Singleton<AssetManager>.Inst.LoadAssetRes<Sprite>(RESOURCE_TYPE.Texture, contents, path, name);
            SetImage(image, changeImage, isNativeSize);
        }

        return image;
    }

    public static Image SetImage(Image image, Sprite changeImage, bool isNativeSize = true)
    {
        if (null != image && null != changeImage)
        {
            image.sprite = changeImage;
            if (isNativeSize)
            {
                // Resizes the RectTransform to the sprite's pixel size.
                image.SetNativeSize();
            }
        }

        return image;
    }

    public static bool SetImage(AtlasImage aImage, UnityEngine.U2D.SpriteAtlas atlas, string spriteName, bool isNativeSize = true)
    {
        if (null == aImage)
        {
            return false;
        }

        // The atlas is assigned before SetSprite so that the name is looked up in the new atlas.
        aImage.spriteAtlas = atlas;
        aImage.SetSprite(spriteName);
        if (isNativeSize)
        {
            aImage.image.SetNativeSize();
        }

        return true;
    }

    public static bool SetImage(Image image, UnityEngine.U2D.SpriteAtlas atlas, string spriteName, bool isNativeSize = true)
    {
        if (null == image)
        {
            return false;
        }

        // The AtlasImage must be on the same GameObject; without it an error is logged and false
        // is returned.
        AtlasImage aImage = image.GetComponent<AtlasImage>();
        if (null == aImage)
        {
            Debug.LogErrorFormat("AtlasImage not found : Image({0})", image.name);
            return false;
        }

        return SetImage(aImage, atlas, spriteName, isNativeSize);
    }

    #endregion Image

    #region RawImage

    public static RawImage SetRawImage(RawImage rawImage, Sprite sprite)
    {
        if (null != rawImage && null != sprite)
        {
            SetRawImage(rawImage, sprite.texture);
        }

        return rawImage;
    }

    public static RawImage SetRawImage(RawImage rawImage, Texture texture)
    {
        if (null != rawImage && null != texture)
        {
            rawImage.texture = texture;
        }

        return rawImage;
    }

    #endregion RawImage

    #region MaskableGraphic

    /// <summary>
    /// go is dereferenced to search its children for a graphic with the given name; if none is
    /// found, null is returned.
    /// </summary>
    public static MaskableGraphic SetColor(GameObject go, string name, int colorID)
    {
        MaskableGraphic graphic = GameObjectUtil.FindChildComponentByName<MaskableGraphic>(go.transform, name);
        if (null != graphic)
        {
            return SetColor(graphic, colorID);
        }

        return graphic;
    }

    public static MaskableGraphic SetColor(MaskableGraphic ui, int colorID)
    {
        if (null != ui)
        {
            ui.color = ColorRegister.GetColor(colorID);
        }

        return ui;
    }

    public static MaskableGraphic SetColor(GameObject go, string name, Color color)
    {
        MaskableGraphic graphic = GameObjectUtil.FindChildComponentByName<MaskableGraphic>(go.transform, name);
        if (null != graphic)
        {
            return SetColor(graphic, color);
        }

        return graphic;
    }

    public static MaskableGraphic SetColor(MaskableGraphic ui, Color color)
    {
        if (null != ui)
        {
            ui.color = color;
        }

        return ui;
    }

    #endregion MaskableGraphic

    #region Text

    public static InputField SetText(InputField inputField, int stringID)
    {
        return SetText(inputField, Manage.Utility.GetString(stringID));
    }

    public static InputField SetText(InputField inputField, string desc)
    {
        if (null != inputField)
        {
            // A null or empty string is assigned unchanged, which clears the field.
            if (string.IsNullOrEmpty(desc))
            {
                inputField.text = desc;
            }
            else
            {
                // Matches the two characters backslash and n that text tables can hold, and
                // replaces each pair with the platform newline.
                if (desc.Contains("\\n"))
                {
                    desc = desc.Replace("\\n", System.Environment.NewLine);
                }
                if (desc.Contains("/colorid"))
                {
                    desc = ColorStringReplace(desc);
                }

                inputField.text = desc;
            }
        }

        return inputField;
    }

    public static Text SetText(GameObject goRoot, string gameObjectName, string desc)
    {
        if (null == goRoot)
        {
            return null;
        }

        Text textUI = SetText(goRoot.transform, gameObjectName, desc);
        return textUI;
    }

    public static Text SetText(GameObject goRoot, string gameObjectName, int stringID)
    {
        return SetText(goRoot, gameObjectName, Manage.Utility.GetString(stringID));
    }

    public static Text SetText(Transform goRoot, string gameObjectName, string desc)
    {
        Text textUI = GameObjectUtil.FindChildComponentByName<Text>(goRoot, gameObjectName);
        SetText(textUI, desc);
        return textUI;
    }

    public static Text SetText(Transform goRoot, string gameObjectName, int stringID)
    {
        return SetText(goRoot, gameObjectName, Manage.Utility.GetString(stringID));
    }

    public static Text SetText(Text text, string desc)
    {
        if (null != text)
        {
            if (string.IsNullOrEmpty(desc))
            {
                // A null or empty string is assigned unchanged, which clears the label.
                text.text = desc;
            }
            else
            {
                if (desc.Contains("\\n"))
                {
                    desc = desc.Replace("\\n", System.Environment.NewLine);
                }
                if (desc.Contains("/colorid"))
                {
                    desc = ColorStringReplace(desc);
                }

                text.text = desc;
            }
        }

        return text;
    }

    public static Text SetText(Text text, int stringID)
    {
        return SetText(text, Manage.Utility.GetString(stringID));
    }

    /// <summary>
    /// string.Format runs first, so braces inside the inserted args are not re-read as
    /// placeholders.
    /// </summary>
    public static Text SetText(Text text, string desc, params object[] args)
    {
        return SetText(text, string.Format(desc, args));
    }

    public static Text SetText(Text text, int stringTID, params object[] args)
    {
        return SetText(text, Manage.Utility.GetStringFormat(stringTID, args));
    }

    #endregion Text

    #region Slider

    public static Slider SetSlider(Slider slider, float rate)
    {
        if (null != slider)
        {
            // Unity's Slider clamps the value to its current minValue and maxValue.
            slider.value = rate;

            return slider;
        }

        return null;
    }

    public static Slider SetSlider(Slider slider, int value, int min, int max)
    {
        if (null != slider)
        {
            // The range is set before the value so the value is clamped against the new bounds.
            slider.maxValue = max;
            slider.minValue = min;
            slider.value = value;

            return slider;
        }

        return null;
    }

    #endregion Slider

    #region ButtonName

    public static Button SetButtonName(Button button, int stringID)
    {
        return SetButtonName(button, Manage.Utility.GetString(stringID));
    }

    public static Button SetButtonName(Button button, string name)
    {
        if (null != button)
        {
            // Uses the Text found under the button; when none exists, nothing is changed.
            Text text = GameObjectUtil.FindChildInComponent<Text>(button.transform);
            if (null != text)
            {
                SetText(text, name);
            }
        }

        return button;
    }

    #endregion ButtonName

    #region ToggleName

    public static Toggle SetToggleName(Toggle toggle, int stringID)
    {
        return SetToggleName(toggle, Manage.Utility.GetString(stringID));
    }

    public static Toggle SetToggleName(Toggle toggle, string name)
    {
        // toggle is dereferenced directly, so the caller must pass a non-null toggle.
        Text text = GameObjectUtil.FindChildInComponent<Text>(toggle.transform);
        SetText(text, name);
        return toggle;
    }

    #endregion ToggleName

    #region Button Event

    public static Button SetButtonAction(Button button, UnityAction call)
    {
        if (null == button)
        {
            return null;
        }

        // RemoveAllListeners removes only listeners added from code, so listeners set up in the
        // Inspector still fire alongside the new call.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(call);

        return button;
    }

    public static EventTrigger SetEventAction(EventTrigger trigger, EventTriggerType type, UnityAction<BaseEventData> call)
    {
        if (null == trigger)
        {
            return null;
        }

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = type;

        EventTrigger.TriggerEvent evt = new EventTrigger.TriggerEvent();
        evt.RemoveAllListeners();
        evt.AddListener(call);
        entry.callback = evt;

        // Drops every existing entry of the same event type before adding, so each type keeps
        // exactly one entry and other types are untouched.
        trigger.triggers.RemoveAll(e => e.eventID == type);
        trigger.triggers.Add(entry);


        return trigger;
    }

    #endregion Button Event

    #region Text Style (Bold, Itatic, ...)

    public static Text SetTextFontStyle(Text text, FontStyle style)
    {
        if (null != text)
        {
            text.fontStyle = style;
        }

        return text;
    }

    public static Text SetTextFontSize(Text text, int size)
    {
        if (null != text)
        {
            text.fontSize = size;
        }

        return text;
    }



    #endregion  Text Style (Bold, Itatic, ...)

    #region ColorString

    public static string ColorStringReplace(string source)
    {
        string returnStr = source;
        // Closing tags need no lookup, so they are replaced once before the loop.
        returnStr = returnStr.Replace("</colorid>", "</color>");

        for (int i = 0; i < ColorRegister.colorSize; ++i)
        {
            ColorRegister.ColorData cData = ColorRegister.GetColorByIndex(i);
            if (null == cData)
            {
                continue;
            }

            UIColor color = (UIColor)cData.color;
            string beforeFlag = string.Format("<colorid=#{0}>", cData.ID);
            // Writes r, g and b as two-digit uppercase hex and leaves out alpha. For ID 3 with r,
            // g, b of 255, 128 and 0, "<colorid=#3>" becomes "<color=#FF8000>".
            string afterFlag = string.Format("<color=#{0:X2}{1:X2}{2:X2}>", color.r, color.g, color.b);

            returnStr = returnStr.Replace(beforeFlag, afterFlag);
        }

        return returnStr;
    }

    /// <summary>
    /// Spreads short names by inserting padding between characters: 5 spaces for length 2, 3 for
    /// length 3 and 1 for length 4, with none for shorter or longer names. For example, "ABC"
    /// becomes "A   B   C".
    /// </summary>
    public static string ConvertName(string name)
    {
        string space = string.Empty;
        if (name.Length == 2)
        {
            space = "     ";
        }
        else if (name.Length == 3)
        {
            space = "   ";
        }
        else if (name.Length == 4)
        {
            space = " ";
        }
        else if (5 <= name.Length)
        {
            space = string.Empty;
        }

        // Inserts from the end backward so that the indices still to be processed are not shifted
        // by earlier insertions.
        for (int i = name.Length - 1; 0 < i; --i)
        {
            name = name.Insert(i, space);
        }

        return name;
    }

    #endregion ColorString

    #region IsOverUI
    /// <summary>
    /// Returns false in every case.
    /// </summary>
    public static bool IsOverUI()
    {
        return false;
    }
    #endregion


    #region Transform-Extension
    public static void DestroyChildren(this Transform t)
    {
        // In play mode Destroy takes effect only at the end of the frame, so each child is
        // detached first; this drops childCount and lets the loop finish. In edit mode
        // DestroyImmediate removes the child at once.
        bool _ProductionMode = Application.isPlaying;
        while (t.childCount != 0)
        {
            Transform child = t.GetChild(0);
            if (_ProductionMode)
            {
                child.SetParent(null);
                UnityEngine.GameObject.Destroy(child.gameObject);
                continue;
            }
            UnityEngine.GameObject.DestroyImmediate(child.gameObject);
        }
    }
    #endregion


    #region UI-Extension(AtlasImage)

    public static AtlasImage GetAtlasComponent(this Image img)
    {
        if (null == img)
        {
            return null;
        }

        return img.gameObject.GetComponent<AtlasImage>();
    }

    /// <summary>
    /// Returns null when the image is null or has no AtlasImage component.
    /// </summary>
    public static UnityEngine.U2D.SpriteAtlas GetAtlas(this Image img)
    {
        if (null == img)
        {
            return null;
        }

        AtlasImage atlasImg = img.gameObject.GetComponent<AtlasImage>();
        if (null == atlasImg)
        {
            return null;
        }

        return atlasImg.spriteAtlas;
    }

    public static void SetImage(this Image img, UnityEngine.U2D.SpriteAtlas atlas, string spriteName)
    {
        if (null == img)
        {
            return;
        }

        // Sets the sprite straight from the atlas without going through AtlasImage; a null atlas
        // clears the sprite.
        img.sprite = (null != atlas ? atlas.GetSprite(spriteName) : null);
    }

    /// <summary>
    /// Uses whichever atlas the AtlasImage already holds; without the component the call silently
    /// does nothing.
    /// </summary>
    public static void SetImageWithAtlas(this Image img, string spriteName)
    {
        if (null == img)
        {
            return;
        }

        AtlasImage atlasImg = img.gameObject.GetComponent<AtlasImage>();
        if (null == atlasImg)
        {
            return;
        }

        atlasImg.SetSprite(spriteName);
    }

    public static void SetImageWithAtlas(this Image img, UnityEngine.U2D.SpriteAtlas atlas, string spriteName)
    {
        if (null == img)
        {
            return;
        }

        AtlasImage atlasImg = img.gameObject.GetComponent<AtlasImage>();
        if (null == atlasImg)
        {
            return;
        }
        atlasImg.spriteAtlas = atlas;
        atlasImg.SetSprite(spriteName);
    }

    public static void SetImageWithAtlas(this Image img, string path, string file, string spriteName)
    {
        // Loads the atlas from the UI resources under "UIAtlas"; if the load fails, the image is
        // left unchanged.
        var atlas = Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", path, file);
        if (null == atlas)
        {
            return;
        }

        SetImageWithAtlas(img, atlas, spriteName);
    }


    #endregion UI-Extension (AtlasImage)
}
