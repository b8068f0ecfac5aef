namespace SplitTheBill.Controls
{
	/// <summary>
	/// How the platform animates a page change.
	/// </summary>
	public enum TransitionType
	{
		None,
		Default,
		Fade,
		Flip,
		Scale,
		SlideFromLeft,
		SlideFromRight,
		SlideFromTop,
		SlideFromBottom
	}
}
