/// <summary>
/// An empty MonoBehaviour with no members that also runs in edit mode.
/// </summary>
[UnityEngine.ExecuteInEditMode]
public class OTPB:UnityEngine.MonoBehaviour {
	
}
