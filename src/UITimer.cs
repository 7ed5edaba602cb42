/*
 * Counts time up or down on FixedUpdate and shows it through a Text, a Slider or an Image found on
 * this object or at a relative child path. StartCount sets the value and turns counting on.
 * UpdateTime adds or subtracts the scaled fixed step, stops at the limit and passes the value to
 * CalculateTime, which decides whether the display is written. SetShowTime then routes to the
 * label, slider or image writer, and each one looks up its component again if it is still missing.
 * Counting can also start on enable from the serialized total, and ChangeHandler receives each
 * whole-second value shown as text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//countdown
[SLua.CustomLuaClass]
[ExecuteInEditMode]
public class UITimer : MonoBehaviour
{
	#region Enunm
	//倒计时类型
	public enum DisplayType
	{
		Text,
		Slider,
		Image
	};

	[Serializable]
	public enum TimeFormat
	{
		HourMinuteSecond,
		MinuteSecond,
		Second,
	}

	#endregion

	#region SerializeField

	[SerializeField]
	private bool _isCountdown = false; // 计时方向，true 表示从大到小，false 表示从小到大
	[SerializeField]
	private bool isEnableStart = false; //是否挂载后自动倒计时
	[SerializeField]
	private bool isUseMinuteSecond = true; // 是否在文本显示时间使用分钟和秒
	[SerializeField]
	private float intervalTime = 1.0f; //间隔时间
	private float timeScale = 1f; //时间刷新
	private float refreshTime = 0; //刷新时间
	[SerializeField]
	private TimeFormat maxTimeType = TimeFormat.MinuteSecond; //文本最大程度的刷新
	[SerializeField]
	private string _path = string.Empty;  // 携带了UIText 或 UISlider 的游戏物体的相对路径
	[SerializeField]
	private DisplayType countDown = DisplayType.Text; // 显示组件类型
	/// <summary>
	/// 是否计时
	/// </summary>
	private bool _isCounting = false;
	private bool isStart;
	/// <summary>
	/// 当前倒计时长
	/// </summary>
	private float _currentTime = 0;
	[SerializeField]
	private float _miniTime = 0; // 最小倒计秒数
	[SerializeField]
	private float _totalTime = 0; // 倒计总秒数
	private int _displayTime = 0; // 显示的时间
	#endregion

	public System.Action<float> ChangeHandler = null;
	private Text _timeText; // 倒计时文本
	private Slider _slider; // 游戏物体内的 Slider 组件
	private Image _image; // 游戏物体内的 Image 组件

	#region Mono

	private void Awake()
	{
		// isStart is still false here, so UpdateTime does nothing until StartCount runs.
		_isCounting = true;
	}

	private void Start()
	{
		GetDisplayComponent();
	}

	private void OnEnable()
	{
		if (isEnableStart)
		{
			// Counting down starts at the total; counting up starts at 0 and uses the total as its
			// stop point.
			if (_isCountdown)
				StartCount(this._totalTime, this._totalTime);
			else
				StartCount(0, this._totalTime);
		}
	}

	/// <summary>
	/// 获取控件
	/// </summary>
	private void GetDisplayComponent()
	{
		switch (countDown)
		{
			case DisplayType.Text:
				_timeText = GetComponent<Text>(_timeText, _path);
				break;
			case DisplayType.Slider:
				_slider = GetComponent<Slider>(_slider, _path);
				break;
			case DisplayType.Image:
				_image = GetComponent<Image>(_image, _path);
				break;
		}
	}

	private T GetComponent<T>(T t, string path)
	{
		// An empty path reads the component on this object; a path that matches no child returns
		// the passed value, so a component found earlier is kept.
		if (path.CompareTo(string.Empty) == 0 || string.IsNullOrEmpty(path))
		{
			return base.GetComponent<T>();
		}
		else if (base.transform.Find(_path) != null)
		{
			return base.transform.Find(_path).GetComponent<T>();
		}
		return t;
	}

	private void FixedUpdate()
	{
		UpdateTime();
	}

	/// <summary>
	/// 刷新时间
	/// </summary>
	private void UpdateTime()
	{
		if (!isStart)//防止没开始就进来修改时间
			return;

		if (!_isCounting)
			return;

		if (_isCountdown)
		{
			_currentTime -= GetFixedDeltaTime();
			// The value is not clamped, so it can end up to one step below _miniTime, and that
			// value is still shown.
			if (_currentTime <= _miniTime)
			{
				StopCount();
			}
		}
		else
		{
			_currentTime += GetFixedDeltaTime();
			// When counting up with _totalTime at 0 or below, the count never stops on its own.
			if (_totalTime > 0 && _currentTime >= _totalTime)
			{
				StopCount();
			}
		}

		CalculateTime(_currentTime);
	}
	private float GetFixedDeltaTime()
	{
		// TimeScale multiplies the fixed step; 0 freezes the count while it keeps running.
		return Time.fixedDeltaTime * timeScale;

	}
	#endregion
	public float TimeScale { get { return this.timeScale; } set { this.timeScale = value; } }
	/// <summary>
	/// Setting CurrentTime changes the counted value without refreshing the display.
	/// </summary>
	public float CurrentTime { get { return this._currentTime; } set { this._currentTime = value; } }
	#region 倒计时对外接口

	/// <summary>
	/// 倒计时
	/// </summary>
	/// <param name="currentTime">当前倒计时长</param>
	/// <param name="totalTime">总倒计时长（可选）</param>
	public void StartCount(float currentTime, float totalTime = 0)
	{
		this.isStart = true;
		this._currentTime = currentTime;
		this._totalTime = totalTime;
		this._isCounting = true;

		CalculateTime(_currentTime);
	}

	/// <summary>
	/// 暂停倒计时
	/// </summary>
	public void PauseCount()
	{
		_isCounting = false;
	}

	/// <summary>
	/// 终止倒计时
	/// </summary>
	public void StopCount()
	{
		// Like PauseCount, this only clears _isCounting and keeps _currentTime.
		_isCounting = false;
	}

	#endregion

	/// <summary>
	/// 计算时间
	/// </summary>
	/// <param name="currentTime">当前倒计时长</param>
	private void CalculateTime(float currentTime)
	{
		if (isUseMinuteSecond)
		{
			// _displayTime is compared with the truncated seconds. When counting down it is then
			// raised by one, so 4.3 shows 5 and 0.5 shows 1, while -0.5 gives (int)(-1.5) + 1 = 0.
			if (_displayTime != (int)currentTime)
			{
				_displayTime = (int)currentTime;
				if (_isCountdown)
				{
					if (currentTime >= 0)
						_displayTime = (int)currentTime + 1;
					else
						_displayTime = (int)(currentTime - 1) + 1;
				}
			}
			else
			{
				return;
			}
			SetShowTime(_displayTime);
		}
		else
		{
			// In this mode the raw value is shown every intervalTime seconds of scaled time; with
			// interval 1 and a fixed step of 0.02 that is every 50 calls.
			refreshTime -= GetFixedDeltaTime();

			if (refreshTime > 0)
			{
				return;
			}
			refreshTime = intervalTime;
			SetShowTime(currentTime);
		}
	}

	public void SetTime(float time)
	{
		// Writes to the display directly and leaves _currentTime unchanged.
		this.SetShowTime(time);
	}
	#region 显示时间


	/// <summary>
	/// 显示时间
	/// </summary>
	/// <param name="time">时间</param>
	private void SetShowTime(float time)
	{
		switch (countDown)
		{
			case DisplayType.Text:
				// Text shows whole seconds, truncated toward zero.
				SetLabelTime(this.maxTimeType, (int)time);
				break;
			case DisplayType.Slider:
				SetSliderTime(time, _totalTime);
				break;
			case DisplayType.Image:
				SetImageTime(time, _totalTime);
				break;
		}
	}

	/// <summary>
	/// 设置显示文本
	/// </summary>
	/// <param name="_maxTimeType">显示格式</param>
	/// <param name="displayTime">秒数</param>
	private void SetLabelTime(TimeFormat _maxTimeType, int displayTime)
	{
		if (_timeText == null)
		{
			GetDisplayComponent();
		}
		if (_timeText == null)
		{
			return;
		}

		// The handler fires only when a Text component exists, and before the text is formatted.
		if (ChangeHandler != null)
		{
			this.ChangeHandler(displayTime);
		}

		// Example: 3725 seconds splits into hour 1, then 125 left gives 2 minutes and 5 seconds;
		// MinuteSecond drops the hour.
		int hour = displayTime / 3600;
		displayTime = displayTime % 3600;
		int midute = displayTime / 60;
		int second = displayTime % 60;
		switch (_maxTimeType)
		{
			case TimeFormat.HourMinuteSecond:
				_timeText.text = string.Format(Localization.StringTable.GetString1029(), hour, midute, second);
				break;
			case TimeFormat.MinuteSecond:
				_timeText.text = string.Format(Localization.StringTable.GetString1030(), midute, second);
				break;
			case TimeFormat.Second:
				// Values below 10 use a separate format string; hours and minutes are not shown.
				if (second >= 10)
					_timeText.text = string.Format(Localization.StringTable.GetString1031(), second);
				else
					_timeText.text = string.Format(Localization.StringTable.GetString1032(), second);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 设置滑动条进度
	/// </summary>
	/// <param name="currentTime">当前倒计时长</param>
	/// <param name="totalTime">总倒计时长</param>
	private void SetSliderTime(float currentTime, float totalTime)
	{
		if (_slider == null)
		{
			GetDisplayComponent();
		}

		if (_slider != null)
		{
			// The fraction is not clamped: 30 of 60 gives 0.5.
			float value = currentTime * 1.0f / totalTime;

			_slider.value = value;
		}
	}


	/// <summary>
	/// 设置滑动条进度
	/// </summary>
	/// <param name="value">进度值</param>
	public void SetSliderValue(float value)
	{
		// The clamped value goes to both the slider and the image if present, but only a missing
		// slider triggers a lookup, and that lookup fetches only the component that matches
		// countDown.
		if (value < 0)
			value = 0;
		else if (value > 1.0f)
			value = 1.0f;
		if (_slider == null)
		{
			GetDisplayComponent();
		}

		if (_slider != null)
		{
			_slider.value = value;
		}
		if (_image != null)
		{
			_image.fillAmount = value;
		}
	}

	/// <summary>
	/// 设置图片长度进度
	/// </summary>
	/// <param name="currentTime">当前倒计时长</param>
	/// <param name="totalTime">总倒计时长</param>
	private void SetImageTime(float currentTime, float totalTime)
	{
		if (_image == null)
		{
			GetDisplayComponent();
		}

		if (_image != null)
		{
			// Images that are not filled are switched to horizontal fill so that fillAmount has a
			// visible effect.
			if (_image.type != Image.Type.Filled)
			{
				_image.type = Image.Type.Filled;
				_image.fillMethod = Image.FillMethod.Horizontal;
			}
			float value = currentTime * 1.0f / totalTime;

			_image.fillAmount = value;
		}
	}
	#endregion
}
