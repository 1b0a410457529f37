// Stands in for Bitverse.Unity.Gui's BitToggle: a click flips Value and raises ValueChanged.
using System;
using Bitverse.Unity.Gui;

public class BitToggle : BitControl
{
	public bool Value;
	public event EventHandler<ValueChangedEventArgs> ValueChanged;

	protected override void OnClick()
	{
		Value = !Value;
		if (ValueChanged != null) ValueChanged(this, new ValueChangedEventArgs());
	}
}
