using UnityEngine;

/// <summary>
/// Gimmick_TappedOpenClose.
/// A tap opens it when closed and closes it when open, with the SE
/// </summary>
public class Gimmick_TappedOpenClose : Gimmick_OpenClose {

	public override void Tapped(TapBehaviour iTapBehaviour) {
		base.Tapped(iTapBehaviour);

		if (isOpen()) {
			close(true);
		} else {
			open(true);
		}
	}
}
