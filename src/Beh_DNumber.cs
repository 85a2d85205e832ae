/*
 * Binds the counting animation of ani_DNumber to a UILabel on the same object. It adds a Set
 * variant that reports failures, and a static helper that animates a label to a number or, failing
 * that, writes the number directly.
 */
using UnityEngine;
using System;

public class Beh_DNumber : ani_DNumber
{
	UILabel lable;
	const string Str_N = "-";
	DN_Evt onNumberError;
	public bool canNegative = true;
	
	void Update()
	{
		base.Update();
	}
	

	#region delegete

	//--------------------------------------以下方法不可随意修改--------------------------------------------------------------

	public override string getText()
	{
		if (lable == null)
		{
			// The label is fetched on first use, so getText and setText work even when called
			// before any Unity start callback.
			lable=gameObject.GetComponent<UILabel>();
		}
		if(lable.text!=null)
			return lable.text.Replace('%',' ');
		return lable.text;
	}
	public override void setText(string data)
	{
		if (lable == null)
		{
			lable=gameObject.GetComponent<UILabel>();
		}

		// With canNegative false, any text starting with "-" is dropped and the label keeps its
		// previous text.
		if (!canNegative && !data.StartsWith(Str_N))
			lable.text = data;
		else if (canNegative)
			lable.text = data;
	}

	/// <summary>
	/// Set with an error callback
	/// </summary>
	/// <param name="aim"></param>
	/// <param name="onComplete"></param>
	/// <param name="onNumberChange"></param>
	public void Set(int aim,DN_Evt onComplete,DN_Evt onNumberChange,DN_Evt onNumberError)
	{
		try{
			// The base Set throws when the current label text is not an integer; the exception is
			// logged and onNumberError runs instead of the animation.
			Set(aim,onComplete,onNumberChange);
		}catch(Exception e)
		{
			Debug.Log(e);
			if(onNumberError!=null)
			{
				onNumberError();
			}
		}
	}
	#endregion

	public static void setDNumber(string number, UILabel label)
	{
		try{
			int aim=int.Parse(number);
			// Parsing the current text sends a non-numeric label to the fallback path, as does a
			// label without a Beh_DNumber component.
			int shown = int.Parse(label.text);
			label.GetComponent<Beh_DNumber>().Set(aim);
		}catch(Exception e)
		{
			Debug.Log(e);
			try
			{
				// Fallback: write the text at once and clear any running animation; if even that
				// throws, the label text is set directly.
				label.GetComponent<Beh_DNumber>().setText(number);
				label.GetComponent<Beh_DNumber>().reset();
			}
			catch(Exception)
			{
				label.text = number;
			}
		}
	}
}
