/*
 * Input events that can trigger an animation, with separate true and false variants for hover,
 * press, activate and select.
 */
namespace AnimationOrTween
{
	/// <summary>
	/// Animate event listener options.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
