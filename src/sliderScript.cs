/*
 * Snaps the penalty slider to steps of 0.05 and shows the result in milliseconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class sliderScript : MonoBehaviour
{
	public Text valueIndicator;
	public Slider slider;
	public bool userChanging;

    public virtual void Start()
    {
        valueIndicator = ((Text)GameObject.Find("valueIndicator").GetComponent(typeof(Text)));
        slider = ((Slider)GameObject.Find("Slider").GetComponent(typeof(Slider)));
    }

	public virtual void Update()
	{
	}

	/// <summary>
	/// A nonzero value that rounds to 0 is lifted to one step, so 0.02 gives 0.05 and "50ms". A
	/// value of 0.73 gives 15 steps, 0.75, "750ms".
	/// </summary>
	public virtual void InputChanged()
	{
		float tempValue = Mathf.Round(slider.value / 0.05f);
		if (tempValue == 0 && slider.value > 0)
		{
			tempValue += 1;
		}
		tempValue *= 0.05f;
		slider.value = tempValue;
		valueIndicator.text = (tempValue * 1000).ToString("F0") + "ms";
	}
	
	public virtual void Main()
	{
	}
}
