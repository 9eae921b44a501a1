class UIButtonNoSound : UIButton {
	/// <summary>
	/// Runs the onClick delegates directly instead of going through the base handler.
	/// </summary>
	protected override void OnClick()
	{
		// If we get clicked at a time when the click notification chain has already been fired,
		// then the chances are that the user is holding & dragging, so we want to ignore the click.
		if (UIButton.current == null && isEnabled)
		{
			// Handlers can read UIButton.current. Resetting it lets the next click pass the guard.
			current = this;
			EventDelegate.Execute(this.onClick); 
			current = null;
		}
	}
}
