using UnityEngine;
using System.Collections.Generic;

// Controlls visuals of the Water Surface 

[AddComponentMenu("Derrick/WaterSurface")]
public class WaterSurface : MonoBehaviour 
{
	/// <summary>
	/// Inset applied to the v coordinate so the top and bottom rows sample just inside the texture
	/// and do not blend with the opposite edge.
	/// </summary>
	public const float UV_EDGE_FIX = 0.01f;
	
	// Setup List of special materials for use in rendering. Once setup in editor, they are assigned properly;
	
	public Material planeMaterial;									
	public Material surfaceMaterial;
	private float _waterWidth;	
	private float _waterZRange;
	private float _textureTiling;
	private List<Transform> waveLayers;
	private List<Mesh> waveMeshes;
	private List<Vector3[]> waveVertices;
	private Transform _transform;
	private GameObject surface;
	
	
	// limit on simple surface facets
	public float crestHeight = 1.0f; 		
	public float bodyFront = 8.0f;
	public float bodyRear = 3.0f;
	public float crestSurfaceOffset = 1.5f;
	public int layerCount = 8;
	public float layerDZ = 2f;
	public float crestV = 0.667f;
	
	public float waveWidth = 4.0f; //size of mesh segment in X-dir length of one wave
	public float editorDefaultX = 64.0f;
	public float editorDefaultZ = 8.0f;
	public float editorDefaultZRange = 32.0f;

	public Vector2 motionAmplitude = new Vector2(0.5f, 0.25f);
	public Vector2 motionDelta = new Vector2(110, 110);
	public Vector2 motionStart = new Vector2(0, 90);
	public Vector2 motionLayerDelta = new Vector2(90, 90);

    /// <summary>
    /// Editor reset: gives the object a trigger box whose size sets the water width (x) and depth
    /// range (z) that Start later reads back. The box extends from z 0 forward, so the object's
    /// position marks the near edge.
    /// </summary>
    void Reset()
    {
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        if (!boxCollider)
        {
            boxCollider = gameObject.AddComponent<BoxCollider>();
        }

        boxCollider.size = new Vector3(editorDefaultX, 1.0f, editorDefaultZRange);
        boxCollider.center = new Vector3(0, -0.5f, editorDefaultZRange / 2f);
        boxCollider.isTrigger = true;
        name = "Water Surface";
        tag = "WaterSurface";

        gameObject.layer = LayerMask.NameToLayer("Water");

        Vector3 pos = transform.position;
        pos.z = editorDefaultZ;
        transform.position = pos;
    }

	public void DestroyExistingObjects()
	{
		// GetComponentsInChildren includes this object itself, so the tag check below is what
		// stops the root being destroyed along with the generated layers.
		Transform[] tfs=gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform tf in tfs)
		{
			if(tf.tag=="WaterSurface") continue;
			DestroyImmediate(tf.gameObject);
		}
	}

	// This lets you create the layers in edit time from the custom editor. Makes it easier to adjust the wave movement
	public void CreateInEditor()
	{
		// Clears layers left by an earlier build so repeated editor builds do not stack meshes.
		DestroyExistingObjects();
		_transform = transform;

		BoxCollider boxCollider = GetComponent<BoxCollider>();
		_waterWidth = boxCollider.size.x;
		_waterZRange = boxCollider.size.z;
		waveLayers = new List<Transform>(layerCount);
		waveMeshes = new List<Mesh>(layerCount);
		waveVertices = new List<Vector3[]>(layerCount);
		_textureTiling = planeMaterial.mainTextureScale.x;
		for (int i = 0; i < layerCount; i++)
		{
			waveLayers.Add( CreateWaveLayer(i).transform );
		}
		
		CreateSurface();		
	}

	// Create layers on start so that there are no editor scene artifacts
	void Start () 
	{
		// Same build as CreateInEditor. Anything made at edit time is destroyed and rebuilt here,
		// so the scene never keeps stale meshes.
		DestroyExistingObjects();
		_transform = transform;

		BoxCollider boxCollider = GetComponent<BoxCollider>();
		_waterWidth = boxCollider.size.x;
		_waterZRange = boxCollider.size.z;
		waveLayers = new List<Transform>(layerCount);
		waveMeshes = new List<Mesh>(layerCount);
		waveVertices = new List<Vector3[]>(layerCount);
		_textureTiling = planeMaterial.mainTextureScale.x;
		for (int i = 0; i < layerCount; i++)
		{
			waveLayers.Add( CreateWaveLayer(i).transform );
		}
		
		CreateSurface();
	}

	
	// Sways each wave layer on a sine motion and keeps the mesh edges fixed to the water bounds
	void Update () 
	{
		// t is wrapped into [0, 360) so that large times do not lose float precision in the sine
		// arguments; a whole number of degrees a second then turns whole circles, and the waves do not jump.
		float t = FTCore.Instance.Time;

		if(t>360) 
		{
			// this is to prevent overflow if the program runs for long enough on playstation or sdl-mobile
			t-= Mathf.Floor(t/360)*360; //t = t % 360
		}

			int j=0;
			Vector2 offset = Vector2.zero;
			foreach(Transform tf in waveLayers)
			{
				Vector3 pos = tf.localPosition; 
				// Phases are in degrees. Each layer adds motionLayerDelta to its phase, so with
				// the defaults layer 1 starts 90 degrees behind layer 0.
				float phaseX = motionStart.x + offset.x + motionDelta.x * t;
				float phaseY = motionStart.y + offset.y + motionDelta.y * t;
				pos.x = Mathf.Sin(Mathf.Deg2Rad*phaseX ) * motionAmplitude.x;
				pos.y = Mathf.Sin(Mathf.Deg2Rad*phaseY) * motionAmplitude.y;
				tf.localPosition = pos;
				// The distant surface follows layer 0's vertical sway, raised by half of crestV.
				if(tf.name == "Water Plane 0")
				{
					Vector3 spos = surface.transform.localPosition;
					spos.y = pos.y + crestV/2.0f;
					surface.transform.localPosition = spos;
				}
				
				Mesh mesh = waveMeshes[j];
				Vector3[] vertices = waveVertices[j];
				// The layer moved by pos.x, so its end columns are shifted the other way to keep
				// the mesh edges on the water bounds.
				float left = -_waterWidth/2f - pos.x;
				float right = _waterWidth/2f - pos.x;
				// Indices 0 to 2 are the left column (top, mid, bottom) and the last three are the
				// right column, matching the layout built in CreateWaveLayer.
				vertices[0].x = left;
				vertices[1].x = left;
				vertices[2].x = left;
				int vi = vertices.Length-3;
				vertices[vi++].x = right;
				vertices[vi++].x = right;
				vertices[vi].x = right;
				
				// Moves the texture opposite to the sway, measured in wave widths.
				tf.renderer.material.mainTextureOffset = new Vector2(-pos.x/waveWidth,0);
				// Mesh.vertices takes a copy, so the edited array has to be assigned again each
				// frame.
				mesh.vertices = vertices;
				
				
				offset += motionLayerDelta;
				j++;
			}
	}
	
	
	// Creates a wave layer pair based on paramters set in editor
	
	GameObject CreateWaveLayer(int layer_no)
	{
		//initialize the game object as new.
		GameObject newObject = new GameObject();
		newObject.layer = LayerMask.NameToLayer("Water");
		newObject.transform.parent = _transform;
		newObject.transform.localPosition = new Vector3(0,0,layer_no*layerDZ); //assume origin at calculated water level
		newObject.name = "Water Plane "+layer_no;
		
		float body = bodyFront;
		if (layer_no > 0)
		{
			newObject.tag = "FadeInAtSurface";
			body = bodyRear;
		}
		
		MeshRenderer renderer = (MeshRenderer)newObject.AddComponent(typeof(MeshRenderer));
		renderer.sharedMaterial = planeMaterial;
		renderer.castShadows = false;
		renderer.receiveShadows = false;		
		RenderQueue rq = newObject.AddComponent<RenderQueue>();
		// Each deeper layer gets a queue one lower than the layer in front of it.
		rq.renderQueueModifier = -layer_no;  //render in the near to far order for alpha blend
	
		MeshFilter filter = (MeshFilter)newObject.AddComponent(typeof(MeshFilter));
		Mesh mesh = new Mesh();
		
		//calculate the waveLayers needed to tile the mesh gp;
		float waveBlockWidth = waveWidth  * _textureTiling;
		// Example: width 66, block 4 gives 16 whole units and partial 0.5, so 17 units. A width of
		// 64 gives 16 units and partial 0.
		int waveUnits = (int)(_waterWidth/waveBlockWidth);
		float partial = (_waterWidth - (waveUnits*waveBlockWidth))/waveBlockWidth;
		if (partial > 0)
		{
			waveUnits++;
		}

		//calculate the number of vertices  and triangles needed;
		//2 for end caps + 	3 for each waveLayer if each vertex is unique (per wave unit
		int verticesNeeded = 3 + (3 * waveUnits);
		
		//2tris * 3verts per wave unit
		int elementsNeeded = 12 * waveUnits;
		
		Vector3[] vertices = new Vector3[verticesNeeded];
		Vector2[] uvs = new Vector2[verticesNeeded];
		int[] triangles = new int[elementsNeeded];
		
		//populate the vertices and uvs
		int vertexIndex = 0;
		float x = -_waterWidth/2f;
		float yTop = 0.0f + crestSurfaceOffset;
		float yMid = yTop - crestHeight;
		float yBottom = yMid - body;
		// Runs waveUnits + 1 times, once per column.
		for (int i = waveUnits; i >= 0; i--)
		{
			vertices[vertexIndex++] = new Vector3(x, yTop, 0);
			vertices[vertexIndex++] = new Vector3(x, yMid, 0);
			vertices[vertexIndex++] = new Vector3(x, yBottom, 0);
			x += waveBlockWidth;
		}
		if (partial > 0)
		{
			// When there is a partial unit, the last column would overshoot the width, so it is
			// pulled back onto the right edge.
			vertexIndex -= 3; //back up one
			x = _waterWidth/2f;
			vertices[vertexIndex++].x = x;
			vertices[vertexIndex++].x = x;
			vertices[vertexIndex++].x = x;
		}
		
		vertexIndex = 0;
		float ux = 0f;
		// u increases by 1 per column, so the texture repeats once per wave block.
		for (int i = waveUnits; i >= 0; i--)
		{
			uvs[vertexIndex++] = new Vector2(ux, (1f - UV_EDGE_FIX)); //vt = 1.0f (- half pixel to prevent edge blending) is top
			uvs[vertexIndex++] = new Vector2(ux, crestV);
			uvs[vertexIndex++] = new Vector2(ux, UV_EDGE_FIX); //vt = 0.0f is bottom
			ux += 1f;  //increase texture width mapping by one full texel
		}
		if (partial > 0)
		{
			vertexIndex -= 3; //back up one
			// The loop left ux one column past the last one. Taking off 2 gives the u of the last
			// full column, and adding partial gives the shortened end. In the width-66 example the
			// last u changes from 17 to 16.5.
			ux -= 2f; //reduce by one and remove one overlap uv.x
			ux += partial;
			uvs[vertexIndex++].x = ux;
			uvs[vertexIndex++].x = ux;
			uvs[vertexIndex++].x = ux;
		}
		
		
		vertexIndex = 0;
		int count = waveUnits; //+upper
		int vpos= 0;
		while (count > 0)
		{
			//do each group of triangles
			triangles[vertexIndex++] = 3 + vpos;
			triangles[vertexIndex++] = 4 + vpos;
			triangles[vertexIndex++] = 0 + vpos;
			triangles[vertexIndex++] = 0 + vpos;
			triangles[vertexIndex++] = 4 + vpos;
			triangles[vertexIndex++] = 1 + vpos;
			
			triangles[vertexIndex++] = 4 + vpos;
			triangles[vertexIndex++] = 5 + vpos;
			triangles[vertexIndex++] = 1 + vpos;
			triangles[vertexIndex++] = 1 + vpos;
			triangles[vertexIndex++] = 5 + vpos;
			triangles[vertexIndex++] = 2 + vpos;
			
			count--;
			//increment counters
			vpos += 3;
		}
		mesh.vertices = vertices;
		// The same array is kept for Update to edit and reassign.
		waveVertices.Add(vertices);
		mesh.uv = uvs;
		mesh.triangles = triangles;
		
		mesh.RecalculateNormals();
		filter.sharedMesh = mesh;
		mesh.RecalculateBounds();
		waveMeshes.Add(mesh);
		return newObject;
	}
	
	// this is the brute deep ocean surface
			
	void CreateSurface()
	{
		
		float top = 0.0f;
		float bottom = _waterZRange - top;
		// A zero or negative depth range builds nothing, and surface stays unassigned.
		if(bottom <=0) return; // impractical
		
		surface = new GameObject();
		surface.layer = LayerMask.NameToLayer ("IgnoreProjectorShadow");
		surface.transform.parent = _transform;
		surface.transform.localPosition = new Vector3(0, motionAmplitude.y, top);
		surface.name = "Water Surface Distant";
		
		MeshRenderer renderer = (MeshRenderer)surface.AddComponent(typeof(MeshRenderer));
		renderer.sharedMaterial = surfaceMaterial;
		renderer.castShadows = false;
		renderer.receiveShadows = false;
		
		MeshFilter filter = (MeshFilter)surface.AddComponent(typeof(MeshFilter));
		Mesh mesh = new Mesh();
		
		//calculate the waveLayers needed to tile the mesh gp;
		float waveBlockWidth = waveWidth  * _textureTiling;
		int waveUnits = (int)(_waterWidth/waveBlockWidth);
		float partial = (_waterWidth - (waveUnits*waveBlockWidth))/waveBlockWidth;
		if (partial > 0)
		{
			waveUnits++;
		}
		
		//calculate the number of vertices  and triangles needed;
		//(2 for end caps + 3) per wave unit
		int verticesNeeded = 2 + (2 * waveUnits);
		
		//2tris * 3verts per wave unit
		int elementsNeeded = 6 * waveUnits;
		
		Vector3[] vertices = new Vector3[verticesNeeded];
		Vector2[] uvs = new Vector2[verticesNeeded];
		int[] triangles = new int[elementsNeeded];
		
		//populate the vertices and uvs
		int vertexIndex = 0;
		float x = -_waterWidth/2f;
		for (int i = waveUnits; i >= 0; i--)
		{
			vertices[vertexIndex++] = new Vector3(x, 0, bottom);
			vertices[vertexIndex++] = new Vector3(x, 0, top);
			x += waveBlockWidth;
		}
		if (partial > 0)
		{
			vertexIndex -= 2; //back up one
			x = _waterWidth/2f;
			vertices[vertexIndex++].x = x;
			vertices[vertexIndex++].x = x;
		}
		
		vertexIndex = 0;
		float ux = 0f;
		for (int i = waveUnits; i >= 0; i--)
		{
			uvs[vertexIndex++] = new Vector2(ux, UV_EDGE_FIX); //vt = 0.0f is bottom
			uvs[vertexIndex++] = new Vector2(ux, 1f - UV_EDGE_FIX); //vt = 1.0f is top
			ux += 1f;  //increase texture width mapping by one full texel
		}
		if (partial > 0)
		{
			vertexIndex -= 2; //back up one
			// Same end-column u correction as in CreateWaveLayer.
			ux -= 2f; //reduce by one and remove one overlap uv.x
			ux += partial;
			uvs[vertexIndex++].x = ux;
			uvs[vertexIndex++].x = ux;
		}
		
		
		vertexIndex = 0;
		int vpos=0;
		int count = waveUnits; //+upper
		
		while (count > 0)
		{
			//do each group of triangles
			triangles[vertexIndex++] = 2 + vpos;
			triangles[vertexIndex++] = 3 + vpos;
			triangles[vertexIndex++] = 0 + vpos;
			triangles[vertexIndex++] = 0 + vpos;
			triangles[vertexIndex++] = 3 + vpos;
			triangles[vertexIndex++] = 1 + vpos;
			
			
			count--;
			//increment counters
			vpos += 2;
		}
		
		mesh.vertices = vertices;
		mesh.uv = uvs;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
		filter.sharedMesh = mesh;
		mesh.RecalculateBounds();
	}
}
