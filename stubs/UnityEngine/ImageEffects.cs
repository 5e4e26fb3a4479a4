// Stand-in for Unity Standard Assets' image effects (UnityStandardAssets.ImageEffects). Not their
// code and no renderer: the camera effects keep the settings the scripts give them.
namespace UnityStandardAssets.ImageEffects
{
	public class ScreenOverlay : UnityEngine.MonoBehaviour
	{
		public enum OverlayBlendMode { Additive, ScreenBlend, Multiply, Overlay, AlphaBlend }
		public OverlayBlendMode blendMode = OverlayBlendMode.Overlay;
		public float intensity = 1;
	}

	public class BlurOptimized : UnityEngine.MonoBehaviour { }
}
