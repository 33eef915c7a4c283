// Stand-in for the Orthello 2D framework's OTObject, written from the game's calls: a pointer
// target with input handlers and a Renderer and a Collider on its object.
using UnityEngine;

public class OTObject : MonoBehaviour
{
	public delegate void ObjectDelegate(OTObject owner);

	public ObjectDelegate onInput;
	public ObjectDelegate onMouseEnterOT;
	public ObjectDelegate onMouseExitOT;
	public object data;
	public bool registerInput = true;

	public Vector2 position
	{
		get { return transform.position; }
		set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
	}

	public Renderer otRenderer { get { return renderer; } }

	void Awake()
	{
		if (renderer == null)
			gameObject.AddComponent<Renderer>();
		if (collider == null)
			gameObject.AddComponent<Collider>();
	}

	void Start()
	{
		StartUp();
	}

	public virtual void StartUp()
	{
	}

	protected virtual void Update()
	{
	}
}
