// Stand-in for Prime31's TransitionKit. The real transitions only draw an effect between scenes, so
// this one just loads the transition's next scene.
using UnityEngine;

namespace Prime31.TransitionKit {

	public class TransitionKitDelegate {
		public int nextScene;
	}

	public class FadeTransition : TransitionKitDelegate {
		public float duration;
		public float fadedDelay;
		public Color fadeToColor;
	}

	public class VerticalSlicesTransition : TransitionKitDelegate {
		public int divisions;
	}

	public class TriangleSlicesTransition : TransitionKitDelegate {
		public int divisions;
	}

	public class TransitionKit {
		public static readonly TransitionKit instance = new TransitionKit();

		public void transitionWithDelegate (TransitionKitDelegate transitionKitDelegate) {
			Application.LoadLevel(transitionKitDelegate.nextScene);
		}
	}
}
