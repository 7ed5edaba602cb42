/*
 * Checks UI widgets in a fresh scene from World.Fresh, stepping frames with PlayerLoop. It covers
 * ButtonScale's scaling on press and release, UITimer counting on a Text, a Slider and an Image,
 * SpringPosition moving a RectTransform and calling back, ImageSetToNullOnDestroy clearing
 * sprites, and the order of ResourceUpdateDialogBox's hide and callback. A last test drives a
 * paused timer from Lua. Serialized fields are set through UiKit.Set while the object is inactive.
 */
using System.Collections.Generic;
using System.Linq;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using S = Localization.StringTable;

public class WidgetTests
{
    /// <summary>
    /// Unity holds off Awake and OnEnable on an inactive object until SetActive(true), so the timer
    /// starts up with the values set here.
    /// </summary>
    private static UITimer Timer(GameObject go, UITimer.DisplayType display, bool countdown)
    {
        go.SetActive(false);
        UITimer timer = go.AddComponent<UITimer>();
        UiKit.Set(timer, "countDown", display);
        UiKit.Set(timer, "_isCountdown", countdown);
        UiKit.Set(timer, "maxTimeType", UITimer.TimeFormat.Second);
        // A bar refreshes on every tick; a label only when the whole second changes.
        UiKit.Set(timer, "isUseMinuteSecond", display == UITimer.DisplayType.Text);
        UiKit.Set(timer, "intervalTime", 0f);
        go.SetActive(true);
        return timer;
    }

    [Fact]
    public void ButtonsBounceTimersCountSpringsArriveAndDestroyedPanelsDropTheirSprites()
    {
        World.Fresh();

        // ButtonScale: a small button dips while pressed and overshoots when released.
        GameObject button = new GameObject("Button", typeof(RectTransform));
        button.GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 40f);
        ButtonScale bounce = button.AddComponent<ButtonScale>();
        // A PointerEventData with no event system is enough, because the handlers are called
        // directly.
        bounce.OnPointerDown(new PointerEventData(null));
        PlayerLoop.Run(6);
        float pressed = button.transform.localScale.x;
        bounce.OnPointerUp(new PointerEventData(null));
        float highest = 0f;
        for (int i = 0; i < 20; i++)
        {
            PlayerLoop.RunFrame();
            highest = Mathf.Max(highest, button.transform.localScale.x);
        }
        Assert.InRange(pressed, 0.92f, 0.95f);
        Assert.InRange(highest, 1.03f, 1.06f);

        // UITimer: a countdown on a Text reports whole seconds; on a Slider and an Image it shows
        // the share of the total.
        Text label = new GameObject("Label", typeof(RectTransform)).AddComponent<Text>();
        UITimer countdown = Timer(label.gameObject, UITimer.DisplayType.Text, true);
        List<float> shown = new List<float>();
        countdown.ChangeHandler = s => shown.Add(s);
        // The label counts down from 3 of 3 seconds, the slider from 2 of 2, and the image counts
        // up from 0 toward 2.
        countdown.StartCount(3f, 3f);
        Slider slider = new GameObject("Slider", typeof(RectTransform)).AddComponent<Slider>();
        UITimer sliderTimer = Timer(slider.gameObject, UITimer.DisplayType.Slider, true);
        sliderTimer.StartCount(2f, 2f);
        Image image = new GameObject("Image", typeof(RectTransform)).AddComponent<Image>();
        UITimer imageTimer = Timer(image.gameObject, UITimer.DisplayType.Image, false);
        imageTimer.StartCount(0f, 2f);
        // Sixty frames reach half of each 2 s timer, so a frame steps 1/60 s here: the slider has
        // 1 of 2 seconds left and the image 1 of 2 passed.
        PlayerLoop.Run(60);
        UiKit.AssertNear(0.5f, slider.value);
        UiKit.AssertNear(0.5f, image.fillAmount);
        // A total of 210 frames is 3.5 s, past the end of all three timers.
        PlayerLoop.Run(150);
        // Distinct and the 1 to 3 filter keep the whole seconds the label reported, in the order
        // they came.
        Assert.Equal(new float[] { 3f, 2f, 1f }, shown.Distinct().Where(s => s >= 1f && s <= 3f));
        Assert.Equal(0f, countdown.CurrentTime, 1);
        // The format is a hidden string: the label shows its marker.
        Assert.Equal(S.GetString1032(), label.text);
        Assert.Equal(0f, slider.value, 1);
        // The count-up image ends full at 1.
        Assert.Equal(1f, image.fillAmount);

        // SpringPosition: moves to its target, calls back once and switches itself off.
        GameObject card = new GameObject("Card", typeof(RectTransform));
        int arrived = 0;
        SpringPosition spring = SpringPosition.Begin(card, new Vector3(100f, 60f, 0f), 1f, 20f);
        spring.onFinished = () => arrived++;
        // Ten frames are enough at these settings to land exactly on the target.
        PlayerLoop.Run(10);
        Assert.Equal(new Vector3(100f, 60f, 0f), card.GetComponent<RectTransform>().anchoredPosition3D);
        Assert.Equal(1, arrived);
        Assert.False(spring.enabled);
        // A listener may start the next move on the same object.
        spring.onFinished = () => { if (++arrived == 2) SpringPosition.Begin(card, Vector3.zero, 1f, 20f); };
        SpringPosition.Begin(card, new Vector3(100f, 0f, 0f), 1f, 20f);
        PlayerLoop.Run(20);
        Assert.Equal(Vector3.zero, card.GetComponent<RectTransform>().anchoredPosition3D);
        Assert.Equal(3, arrived);

        // ImageSetToNullOnDestroy: destroying the panel clears the sprites below it.
        GameObject panel = new GameObject("Panel", typeof(RectTransform));
        panel.AddComponent<ImageSetToNullOnDestroy>();
        GameObject child = new GameObject("Icon", typeof(RectTransform));
        child.transform.SetParent(panel.transform);
        Image icon = child.AddComponent<Image>();
        Sprite sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0f, 0f, 4f, 4f), Vector2.zero);
        icon.sprite = sprite;
        Button ok = child.AddComponent<Button>();
        ok.image = icon;
        ok.spriteState = new SpriteState { pressedSprite = sprite };
        // Object.Destroy takes effect at the end of the frame, hence the frame before the checks.
        Object.Destroy(panel);
        PlayerLoop.RunFrame();
        Assert.Null(icon.sprite);
        // The clearing reaches the Button's image and its pressed sprite as well as the Image.
        Assert.Null(ok.image);
        Assert.Null(ok.spriteState.pressedSprite);
    }

    [Fact]
    public void SpringsThatIgnoreAnAxisKeepItAndStillArrive()
    {
        World.Fresh();
        GameObject row = new GameObject("Row", typeof(RectTransform));
        GameObject column = new GameObject("Column", typeof(RectTransform));
        int arrived = 0;
        // Both springs start at zero; the ignored axis keeps that start value while the other
        // reaches 300 or 200.
        SpringPosition x = SpringPosition.BeginFrom(row, new Vector3(0f, 0f, 0f), new Vector3(300f, 200f, 0f), 1f);
        x.ignoreYoffset = true;
        x.onFinished = () => arrived++;
        SpringPosition y = SpringPosition.BeginFrom(column, new Vector3(0f, 0f, 0f), new Vector3(300f, 200f, 0f), 1f);
        y.ignoreXoffset = true;
        y.onFinished = () => arrived++;
        PlayerLoop.Run(30);
        Assert.Equal(new Vector2(300f, 0f), row.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(new Vector2(0f, 200f), column.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(2, arrived);
        Assert.False(x.enabled || y.enabled);
    }

    [Fact]
    public void AnUpdateDialogsButtonHidesItBeforeItsCallbackMayShowTheNext()
    {
        World.Fresh();
        GameObject root = new GameObject("dialog");
        root.SetActive(false);
        ResourceUpdateDialogBox box = root.AddComponent<ResourceUpdateDialogBox>();
        // Each public field gets a child object, or a component of the field's type, so the dialog
        // runs without a prefab.
        foreach (System.Reflection.FieldInfo field in typeof(ResourceUpdateDialogBox).GetFields())
        {
            GameObject part = new GameObject(field.Name);
            part.transform.SetParent(root.transform);
            field.SetValue(box, field.FieldType == typeof(GameObject) ? part : (object)part.AddComponent(field.FieldType));
        }
        root.SetActive(true);

        box.ShowDialogBoxPanel("update?", "no", "yes", null, () => box.ShowDialogBoxPanel("done", "ok", null));
        box.m_dialogBoxGroup1OkBtn.onClick.Invoke();
        // Root stays active because the first button hides the dialog before its callback shows
        // the second one, whose own button then hides it.
        Assert.True(root.activeSelf);
        Assert.Equal("done", box.m_dialogBoxMessage.text);
        box.m_dialogBoxGroup2OkBtn.onClick.Invoke();
        Assert.False(root.activeSelf);
    }

    [Fact]
    public void PausedTimersHoldAndButtonsLeftMidPressRegainTheirSize()
    {
        World.Fresh();
        LuaState lua = UiKit.StartLua();
        Text label = new GameObject("Label", typeof(RectTransform)).AddComponent<Text>();
        UITimer timer = label.gameObject.AddComponent<UITimer>();
        UiKit.Global(lua, "timer", timer);
        // Counting up without a total never stops; a script hears each new second.
        Assert.Null(UiKit.Lua(lua, "seconds = {} timer.ChangeHandler = function(s) table.insert(seconds, s) end timer:StartCount(0)"));
        // Seventy-five frames at 1/60 s make 1.25 s, so only second 1 has been passed and
        // reported.
        PlayerLoop.Run(75);
        Assert.Null(UiKit.Lua(lua, "timer:PauseCount()"));
        float paused = timer.CurrentTime;
        PlayerLoop.Run(30);
        Assert.Equal(paused, timer.CurrentTime);
        UiKit.AssertNear(1.25f, paused, 0.05f);
        Assert.Equal("1.0", UiKit.Log(lua, "seconds"));

        GameObject button = new GameObject("Button", typeof(RectTransform));
        ButtonScale bounce = button.AddComponent<ButtonScale>();
        bounce.OnPointerDown(new PointerEventData(null));
        PlayerLoop.Run(4);
        Assert.True(button.transform.localScale.x < 1f);
        // Switching the component off mid-press puts the scale back to one at once.
        bounce.enabled = false;
        Assert.Equal(Vector3.one, button.transform.localScale);
    }
}
