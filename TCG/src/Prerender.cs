/*
 * Bakes 3D card objects into textures in one of two modes, chosen by bakeType. A BaseCard instance
 * renders a single card parented under its camera into a Texture2D and can replace the card's
 * renderers with a textured quad. A BaseArrayCard instance keeps a pool of twelve template cards
 * under PrerenderUIRoot and renders queued requests into pooled render textures or Texture2Ds.
 * Each instance registers itself in Start in a static slot (Instance or InstanceUI), and all
 * request queues are static, so callers enqueue through static methods and the registered instance
 * drains them in Update. Every bake renders twice, once over a dark or clear background and once
 * over white into a mask target, then blits the first through the Unlit/BakedTexAlphaClip material
 * with the mask as _CompareTex. Camera screenshots are also written to PNG files here, and
 * share-screen layouts are filled with player data.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;

public class Prerender : MonoBehaviour
{
	#region Task Def
	private delegate Texture2D PrerenderDelegate();
	/// <summary>
	/// Loaded in Start and instantiated by CreateCardTexBaseCard, so Start must have run on some
	/// instance before any world-card request is made.
	/// </summary>
	private static GameObject BaseCardPrefab = null;
	/// <summary>
	/// One UI bake request split into two steps that Cor runs in separate frames. Update assigns a
	/// template card and sets its data, and LateUpdate renders it after the panel has rebuilt. id
	/// is the value CancelCardTex matches against.
	/// </summary>
	public struct CallBackPair
	{
		public int      id;
		public Action   Update;
		public Action   LateUpdate;
	}
	#endregion

	private const string			BaseCardPath = "Prefab/Card/BaseCardForBake";
	private const string			BaseArrayCardPath = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCardForBake";
	/// <summary>
	/// Set by Update when it starts a world-card task and cleared in the OnBakeTexture callback
	/// built by doCreateCardTex. While it is true, Update starts no new tasks.
	/// </summary>
	private static bool			_isBaking = false;

	private static Prerender				_Instance = null;
	private static Prerender				_InstanceUI = null;
	/// <summary>
	/// Holds Action closures queued by CreateCardTexBaseCard. Because the queue is untyped, Update
	/// casts each entry back with as.
	/// </summary>
	private static Queue 					_PrerenderQueue = new Queue( 8 );
	private static Queue<CallBackPair>		_PrerenderQueueUI = new Queue<CallBackPair>( 8 );
	/// <summary>
	/// Free template cards. A template moves to _BaseArrayCardBackup when doCreateCardTexUI_Update
	/// assigns it, and comes back when LateUpdate finishes or the task is cancelled. Both queues
	/// are FIFO, so the n-th LateUpdate of a batch takes the template that the n-th Update
	/// assigned.
	/// </summary>
	private static Queue<BaseArrayCard>		_BaseArrayCardQueue = new Queue<BaseArrayCard>( 8 );
	private static Queue<BaseArrayCard >	_BaseArrayCardBackup = new Queue<BaseArrayCard>( 8 );
	/// <summary>
	/// Ids recorded by CancelCardTex. Cor removes an id when it skips the matching task, so each
	/// cancel drops at most one entry.
	/// </summary>
	private static List<int>				_ignoreTask = new List<int>( 8 );
	private static GameObject 				m_CachedCardPrefab = null;
	private static GameObject 				m_CachedBakeCard = null;
	
	/// <summary>
	/// Indexed by template name, which Start sets to 0 through 11. The x and y values become the UI
	/// camera's near and far clip planes while that template is rendered in
	/// doCreateCardTexUI_LateUpdate; for example, template "3" gives near 0.9 and far 1.1.
	/// </summary>
	private static Vector3[]				clipOffset = new Vector3[] {	new Vector3( 0.0f, 0.1f, 0.0f ),
																		new Vector3( 0.2f, 0.4f, 100f ),
																		new Vector3( 0.6f, 0.7f, 200f ),
																		new Vector3( 0.9f, 1.1f, 300f ),
																		new Vector3( 1.2f, 1.3f, 400f ),
																		new Vector3( 1.5f, 1.6f, 500f ),
																		new Vector3( 1.7f, 2.1f, 600f ),
																		new Vector3( 2.0f, 2.3f, 700f ),
																		new Vector3( 2.4f, 2.6f, 800f ),
																		new Vector3( 2.7f, 2.9f, 900f ),
																		new Vector3( 3.0f, 3.2f, 1000f ),
																		new Vector3( 3.3f, 3.6f, 1100f ) };

	/// <summary>
	/// Set by the first BaseCard-mode instance in Start; it is null before that and after that
	/// instance is destroyed.
	/// </summary>
	public static Prerender Instance
	{
		get
		{
			return _Instance;
		}
	}

	/// <summary>
	/// Set by the first BaseArrayCard-mode instance in Start; CreateCardTex dereferences it without
	/// a check.
	/// </summary>
	public static Prerender InstanceUI
	{
		get
		{
			return _InstanceUI;
		}
	}

	public static ZipRW m_ZipRwInstance = null;
	/// <summary>
	/// Pools shared by all instances. Start initialises the RenderTexture pool for the UI mode and
	/// the Texture2D pool for the world-card mode.
	/// </summary>
	public static TextureCacheRT<RenderTexture> cachedRenderTexture = new TextureCacheRT<RenderTexture>( 12, 18, 2 );
	public static TextureCacheRT<Texture2D> cachedTexture2D = new TextureCacheRT<Texture2D>( 2, 2, 3 );
	/// <summary>
	/// Size of the temporary render textures in BakeCardTex. BakeCardTex always sets both values,
	/// square, from its width argument before use.
	/// </summary>
	private int nRtWidth = 1024;
	private int nRtHeight = 1024;
	/// <summary>
	/// Upgraded in Start to the best supported formats: HDR for the colour pass, and the first of
	/// R8, RHalf or RGB565 for the mask pass. Default is kept when none of them is supported.
	/// </summary>
	private RenderTextureFormat bestRenderTextureFormat = RenderTextureFormat.Default;
	private RenderTextureFormat bestAlphaTestFormat = RenderTextureFormat.Default;

	public enum BakeType
	{
		BaseCard,
		BaseArrayCard,
	}

	private UIPanel panel = null;

	public Transform PrerenderUIRoot;
	/// <summary>
	/// Set in the inspector; it decides in Start which static slot, pool and setup this instance
	/// gets.
	/// </summary>
	public BakeType bakeType = BakeType.BaseCard;
	public RenderTexture renderTex = null;
	public Texture2D tex2d;
	/// <summary>
	/// Card root that BakeCardTex, AttachBaseCard, RevertBaseCard and EnableAllRender work on, so
	/// it must be assigned before any of them run.
	/// </summary>
	public Transform BaseCard;
	public Transform CardMonster;
	private Camera brCamera;
	private Material mat_alphaClip;
	private Texture2D texture;
    public Transform BakedMesh { get; set; }
	/// <summary>
	/// Child renderer names left out of the bake. AttachBaseCard hides them before rendering, and
	/// BakeCardTex turns them back on after hiding the rest, so they keep drawing live over the
	/// baked quad.
	/// </summary>
	private readonly string[] BaseCardNoBake = new string[] { 
		"CostTxtPlane" , "AtkTxtPlane" , "DefTxtPlane"
	};
	
	void Start()
	{
        
		if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.DefaultHDR))
		{
			bestRenderTextureFormat = RenderTextureFormat.DefaultHDR;
		}

		if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.R8))
		{
			bestAlphaTestFormat = RenderTextureFormat.R8;
		}
		else if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RHalf))
		{
			bestAlphaTestFormat = RenderTextureFormat.RHalf;
		}
		else if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565))
		{
			bestAlphaTestFormat = RenderTextureFormat.RGB565;
		}
		
		// Only the first instance of each mode is stored. OnDestroy clears a slot only when the
		// destroyed object is the stored one.
		if (bakeType == BakeType.BaseCard )		// Для карты игрока
		{
			if (_Instance == null) _Instance = this;
		}
		
		if (bakeType == BakeType.BaseArrayCard) //Клонированные плоскости карт в лобби
		{
			if (_InstanceUI == null) _InstanceUI = this;
		}

		if (bakeType == BakeType.BaseArrayCard)
		{
			cachedRenderTexture.InitPool();
		}
		else if (bakeType == BakeType.BaseCard)
		{
			cachedTexture2D.InitPool();
		}

		// 预加载
		BaseCardPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>( BaseCardPath );
		SqureViewPort();
		// The camera renders only on explicit Render calls during bakes. BakeCardTex enables it
		// for the bake and disables it again afterwards.
		camera.enabled = false;
		camera.renderingPath = RenderingPath.VertexLit;	// VertexLit

		if( bakeType == BakeType.BaseArrayCard )		//Для карт в лобби
		{
			panel = PrerenderUIRoot.GetComponent<UIPanel>();
			GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>( BaseArrayCardPath );
			int i = 0;
			// Fills the pool up to twelve templates, one per clipOffset entry. Each is named by
			// its index, which doCreateCardTexUI_LateUpdate parses back to pick clip planes, and
			// is placed 100 units further along local z than the previous one.
			while( _BaseArrayCardQueue.Count < 12 )
			{
				// Создаем плоскости карт
				GameObject o = Instantiate( prefab ) as GameObject;										// Создаем обьект карты
				Destroy( o.GetComponent<Collider>() );			// Сразу убиваем не нужное
				Destroy( o.GetComponent<UIButton>() );			// Сразу убиваем не нужное
				Destroy( o.GetComponent<Animator>() );			// Сразу убиваем не нужное

				BaseArrayCard c = o.GetComponent<BaseArrayCard>();								// Получаем с него компонента
				c.enabled = false;																// Отключаем его
				_BaseArrayCardQueue.Enqueue( c );												// Добавляем в очередь для запекания повободных карт						
				c.name = i + "";
				o.transform.parent = PrerenderUIRoot;					// Делаем родителем PrerenderUIRoot
				o.transform.localPosition = Vector3.forward * (i*100);
				o.transform.localScale = Vector3.one;
				++i;
			}
			
			// Cor is stored rather than passed to StartCoroutine, and Update calls MoveNext on it
			// once per frame. Every yield inside it therefore waits exactly one Update, whatever
			// value is yielded.
			m_bakeCor = Cor();
		}
	}

	/// <summary>
	/// The static queues outlive the instance. Destroying the UI instance resets its queues and
	/// cancel list, dropping pending requests and references to destroyed templates. The world-card
	/// queue is reset only once both instances are gone.
	/// </summary>
	void OnDestroy()
	{
		if ( _Instance == this )
			_Instance = null;

		if ( _InstanceUI == this )
		{
			_InstanceUI = null;
			_PrerenderQueueUI = new Queue<CallBackPair>( 8 );
			_BaseArrayCardQueue = new Queue<BaseArrayCard>( 8 );
			_BaseArrayCardBackup = new Queue<BaseArrayCard>( 8 );
			_ignoreTask = new List<int>( 8 );
		}
		if ( _Instance == null && _InstanceUI == null )
			_PrerenderQueue = new Queue( 8 );
	}

	public string prefix = "ScreenShots";
	public int scale = 1;
	public bool useReadPixels = true;
	
	/// <summary>
	/// Example: at 1920x1080 the width term is 1080/1920 = 0.5625, giving a viewport 1080 pixels
	/// wide and 1080 tall. On a screen taller than it is wide the ratio exceeds 1, so the full
	/// width is used.
	/// </summary>
	[ContextMenu( "SqureViewPort" )]
	public void SqureViewPort()
	{
		// pixelHeight and pixelWidth are ints, so the ratio is taken in floating point. The width
		// term is at most 1.
		camera.rect = new Rect( 0, 0, Mathf.Min( 1f, (float)camera.pixelHeight / camera.pixelWidth ), 1 );
	}

	/// <summary>
	/// Undoes the renderer hiding done by a non-UI BakeCardTex. It re-enables the card background
	/// and every CardLayer renderer with its MMeshText, then destroys the baked quad.
	/// </summary>
	[ContextMenu( "EnableAllRender" )]
	public void EnableAllRender()
	{
		MeshRenderer mr = BaseCard.GetComponent<MeshRenderer>();
		if ( null != mr )
			mr.enabled = true;
		
		MeshRenderer[] allRendererOriginal = BaseCard.GetComponentsInChildren<MeshRenderer>();
		foreach( MeshRenderer child in allRendererOriginal )
		{
			if( child.gameObject.layer == LayerMask.NameToLayer( "CardLayer" ) )
			{
				child.enabled = true;
				MMeshText mmt = child.GetComponent<MMeshText>();
				if ( null != mmt )
					mmt.enabled = true;
			}
		}
		
		// Destroy the generated MeshRenderer (if exists)
		Transform bakedMesh = BaseCard.FindChild( "bakedMesh" );
		if( null != bakedMesh ) 
			Destroy( bakedMesh.gameObject );
	}

	/// <summary>
	/// width must be a power of two or it falls back to 1024 (500 becomes 1024, while 512 stays),
	/// and the result is always square. The card is attached under the camera, rendered into a
	/// colour target and a mask target, clipped by the alpha-clip material into a temporary sRGB
	/// texture, and read back into tex2d. With isBakeForUI the Texture2D comes from cachedTexture2D
	/// and the card's renderers are left unchanged; otherwise a new ARGB32 texture is made and the
	/// renderers are swapped for a quad showing it.
	/// </summary>
	[ContextMenu( "BakeCardTex" )]
	public Texture2D BakeCardTex( int width = 1024, bool excludeNoBaked = true, bool isBakeForUI = false )
	{
		width = Mathf.IsPowerOfTwo( width ) ? width : 1024;
		nRtWidth = width;
		nRtHeight = width;
		
		AttachBaseCard(excludeNoBaked);
		
		MeshRenderer bg = BaseCard.GetComponent<MeshRenderer>();		// 卡牌底
		MeshRenderer[] allRendererOriginal = BaseCard.GetComponentsInChildren<MeshRenderer>();

		camera.enabled = true;
		camera.backgroundColor = Color.clear;													// 黑色，用于渲染出原始的alpha层级

		// Both passes share the camera pose and settings and differ only in background colour and
		// target format. Both results are handed to the alpha-clip material below.
		RenderTexture rtOriginal = RenderTexture.GetTemporary( nRtWidth, nRtHeight, 0, bestRenderTextureFormat );
		camera.targetTexture = rtOriginal;
		camera.Render();																				// 先渲染一遍，用于渲染出纯粹的alpha层级
		
		camera.backgroundColor = Color.white;													// 白色，用于渲染掩码
		
		RenderTexture rtMask = RenderTexture.GetTemporary( nRtWidth, nRtHeight, 0, bestAlphaTestFormat );
		camera.targetTexture = rtMask;
		camera.Render();																				// 再渲染一遍，用于渲染掩码
		
		// All four marker children must exist, because a missing one leaves a null Transform and
		// the reads below throw. Their local positions become the quad corners. Their viewport
		// positions, taken while the card is still under the camera, become the quad's UVs, so
		// each corner samples the pixel where it was rendered.
		Transform uv00 = BaseCard.FindChild( "UV00" );
		Transform uv01 = BaseCard.FindChild( "UV01" );
		Transform uv10 = BaseCard.FindChild( "UV10" );
		Transform uv11 = BaseCard.FindChild( "UV11" );
		Transform[] uvtrans = { uv00, uv01, uv10, uv11 };
		
		Vector2 p00 = uv00.localPosition;
		Vector2 p01 = uv01.localPosition;
		Vector2 p10 = uv10.localPosition;
		Vector2 p11 = uv11.localPosition;

		Vector2[] viewportPoint = new Vector2[4];
		for( int i = 0; i < 4; ++i )
			viewportPoint[i] = camera.WorldToViewportPoint( uvtrans[i].position );

		if ( isBakeForUI )
			tex2d = cachedTexture2D.GetTexture( nRtWidth );
		else
			tex2d = new Texture2D( nRtWidth, nRtHeight, TextureFormat.ARGB32, false );

		// A fresh material is made on each call and destroyed after the blit; the UI path instead
		// reuses one stored in the mat_alphaClip field.
		Material mat_alphaClip = new Material( Shader.Find( "Unlit/BakedTexAlphaClip" ) );
		mat_alphaClip.SetTexture( "_CompareTex", rtMask );

		RenderTexture temp = RenderTexture.GetTemporary( nRtWidth, nRtHeight, 0, RenderTextureFormat.Default, RenderTextureReadWrite.sRGB );
		Graphics.Blit( rtOriginal, temp, mat_alphaClip );

		// ReadPixels reads from RenderTexture.active, so temp is made active for the read and the
		// previous active target is restored afterwards.
		RenderTexture cachedActive = RenderTexture.active;
		RenderTexture.active = temp;
		tex2d.ReadPixels( new Rect( 0, 0, nRtWidth, nRtHeight ), 0, 0 );
		tex2d.Apply( false );
		RenderTexture.active = cachedActive;

		// The camera target is cleared before the temporaries are released, so the camera does not
		// keep a released texture.
		camera.targetTexture = null;
		RenderTexture.ReleaseTemporary( rtOriginal );
		RenderTexture.ReleaseTemporary( rtMask );
		RenderTexture.ReleaseTemporary( temp );
        Destroy( mat_alphaClip );

		if ( !isBakeForUI )
		{
			// Disable mesh on the BaseCard
			if( null != bg )
				bg.enabled = false;
			// Hides every CardLayer renderer and its MMeshText, then re-enables the BaseCardNoBake
			// names when excludeNoBaked is set. Renderers not on CardLayer are left as they were.
			foreach( MeshRenderer child in allRendererOriginal )
			{
				// Disable only the mesh which is on a card layer
				if( child.gameObject.layer == LayerMask.NameToLayer( "CardLayer" ) )
				{
					child.enabled = false;
					MMeshText mmt = child.GetComponent<MMeshText>();
					if ( null != mmt )
						mmt.enabled = false;
				}
				if ( excludeNoBaked
					&& Array.Exists<string>(BaseCardNoBake, (info) => info == child.name) )
				{
					child.enabled = true;
				}
			}

			// The quad is named bakedMesh, which is the name AttachBaseCard and EnableAllRender
			// search for when removing an earlier bake.
			GameObject obj = new GameObject( "bakedMesh" );

			MeshFilter mf = obj.AddComponent< MeshFilter >();
			MeshRenderer mr = obj.AddComponent< MeshRenderer >();

			// Create mesh out of generated texture
			Mesh m = new Mesh();
			m.vertices = new Vector3[] { 
				new Vector3( p00.x, p00.y, 0 ), new Vector3( p01.x, p01.y, 0 ),
				new Vector3( p10.x, p10.y, 0 ), new Vector3( p11.x, p11.y, 0 )
			};
			// Two triangles, (00,01,10) and (01,11,10), cover the quad spanned by the four
			// markers.
			m.triangles = new int[]{ 0, 1, 2, 1, 3, 2 };
			m.uv = viewportPoint;
			mf.sharedMesh = m;

			// Material

			Material mat = new Material( Shader.Find( "Sprites/Default" ) );
			mat.SetTexture( "_MainTex", tex2d );								// Установка текстуры
			// Uses the card background's render queue, so the quad sorts where the background did,
			// or 3000 when there is no background renderer.
			mat.renderQueue = null != bg ? bg.sharedMaterial.renderQueue : 3000;
			mr.sharedMaterial = mat;
		
			// Attach generated mesh
			obj.transform.parent = BaseCard;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
			obj.transform.localScale = Vector3.one;
			obj.layer = LayerMask.NameToLayer( "CardLayer" );
			obj = null;
			
			// BaseCard is restored to its cached parent and pose only after the quad is parented
			// to it, so the quad moves with the card.
			RevertBaseCard();
		}
		
		camera.enabled = false;

		// The field is cleared so the instance keeps no reference to the returned texture.
		Texture2D result = tex2d;
		tex2d = null;
		return result;
	}

	/// <summary>
	/// Pose saved by AttachBaseCard and restored by RevertBaseCard: world position and rotation,
	/// but local scale.
	/// </summary>
	private Transform cachedParent = null;
	private Vector3 cachedPos = Vector3.zero;
	private Quaternion cachedRotation = Quaternion.identity;
	private Vector3 cachedScale = Vector3.zero;
	private bool cachedIsActive = false;
	
	private Vector3 cachedPosAnim = Vector3.zero;
	private Quaternion cachedRotationAnim = Quaternion.identity;
	private Vector3 cachedSceleAnim = Vector3.zero;

	/// <summary>
	/// Must be called before RevertBaseCard; a second call without a revert overwrites the cache
	/// with the camera-attached pose. The card is placed one unit in front of the camera and half a
	/// unit down, turned 180 degrees about Y. The camera copies its background, culling mask and
	/// projection from the BakeCamera prefab. Any earlier bakedMesh is scheduled for destruction,
	/// and CardLayer renderers are re-enabled.
	/// </summary>
	[ContextMenu( "AttachBaseCard" )]
	public void AttachBaseCard( bool excludeNoBaked = true )
	{	
		cachedParent = BaseCard.parent;
		cachedPos = BaseCard.position;
		cachedRotation = BaseCard.rotation;
		cachedScale = BaseCard.localScale;

		BaseCard.parent = camera.transform;
		BaseCard.localPosition = Vector3.forward + Vector3.up * (-0.5f);
		BaseCard.localRotation = Quaternion.Euler( 0f, 180f, 0f );
		
		GameObject bakeCamera = Singleton<GameDataManager>.Instance.LoadObject<GameObject>( "Prefab/Card/BakeCamera" );
		Camera cameraPrefab = bakeCamera.GetComponent<Camera>();
		camera.backgroundColor = cameraPrefab.backgroundColor;
		camera.cullingMask = cameraPrefab.cullingMask;
		camera.orthographic = cameraPrefab.orthographic;
		camera.orthographicSize = cameraPrefab.orthographicSize;
		
		Transform bakedMesh = BaseCard.FindChild( "bakedMesh" );
		if( null != bakedMesh )
			Destroy( bakedMesh.gameObject );
		
		MeshRenderer bg = BaseCard.GetComponent<MeshRenderer>();		// 卡牌底
		if ( null != bg )
			bg.enabled = true;
		MeshRenderer[] allRendererOriginal = BaseCard.GetComponentsInChildren<MeshRenderer>();
		
		foreach( MeshRenderer child in allRendererOriginal )
		{
			if( child.gameObject.layer == LayerMask.NameToLayer( "CardLayer" ) )
			{
				child.enabled = true;														// 卡牌上能显示的layer，例如光效等
				MMeshText mmt = child.GetComponent<MMeshText>();
				if ( null != mmt )
					mmt.enabled = true;
			}
			
			// excludeNoBaked hides the BaseCardNoBake names after the layer check above has
			// enabled them, so they stay out of the render.
			if ( excludeNoBaked
				&& Array.Exists<string>(BaseCardNoBake, (info) => info == child.name) )
			{
				child.enabled = false;
				continue;
			}
		}
	}

	[ContextMenu( "RevertBaseCard" )]
	void RevertBaseCard()
	{
		BaseCard.parent = cachedParent;
		BaseCard.position = cachedPos;
		BaseCard.rotation = cachedRotation;
		BaseCard.localScale = cachedScale;
	}

	public static void ReleaseTexture( List<Texture> texs )
	{
	}

	public static void ReleaseTexture( Texture tex )
	{
	}

	/// <summary>
	/// Needs BaseCardPrefab from Start. The clone is placed 1000 units up and given its card data
	/// now, either cardData or a new CardDataVo built from cardID. Baking is deferred to Update
	/// through _PrerenderQueue, and after onFinishBake receives the texture the clone is destroyed.
	/// </summary>
	public static void CreateCardTexBaseCard( int cardID, int texWidth, Action<Texture2D> onFinishBake, CardDataVo cardData = null)
	{
		GameObject BaseCardInst = Instantiate( BaseCardPrefab ) as GameObject;
		BaseCardInst.name = "BaseCard(Clone)";
		BaseCardInst.transform.position = Vector3.up * 1000;

		// 设置卡牌数据
		BaseCard bc = BaseCardInst.GetComponent< BaseCard >();
        bc.SetCardData((cardData != null) ? cardData : new CardDataVo(cardID));
		
		_PrerenderQueue.Enqueue( new Action( () => { doCreateCardTex( cardID, texWidth, BaseCardInst, onFinishBake, false, cardData ); } ) );
	}
	
	/// <summary>
	/// Requires InstanceUI. It activates the UI panel and returns the id to pass to CancelCardTex.
	/// </summary>
	public static int CreateCardTex( int cardID, int texWidth, Action<Texture> onFinishBake, CardDataVo cardData = null, int type = 0 )
	{
		InstanceUI.panel.gameObject.SetActive( true );

		return InstanceUI.enqueueTask( cardID, texWidth, type, onFinishBake, cardData );
	}

	/// <summary>
	/// Records the id only while a task with it is still waiting in _PrerenderQueueUI; ids of tasks
	/// already taken into a batch are not added.
	/// </summary>
	public static void CancelCardTex( int id )
	{
		Queue<CallBackPair>.Enumerator it = _PrerenderQueueUI.GetEnumerator();
		while ( it.MoveNext() )
		{
			if ( it.Current.id == id )
			{
				_ignoreTask.Add( id );
				break;
			}
		}
	}

	/// <summary>
	/// The id is the hash of onFinishBake, so passing the same callback delegate twice gives two
	/// tasks the same id. Both steps capture the request arguments in closures, and nothing runs
	/// until Cor reaches the pair.
	/// </summary>
	public int enqueueTask( int cardID, int texWidth, int type, Action<Texture> onFinishBake, CardDataVo cardData = null )
	{
		CallBackPair pair = new CallBackPair();
		pair.id			= onFinishBake.GetHashCode();
		pair.Update		= new Action( () => { doCreateCardTexUI_Update( cardID, texWidth, onFinishBake, cardData ); } );
		pair.LateUpdate	= new Action( () => { doCreateCardTexUI_LateUpdate( cardID, texWidth, type, onFinishBake, cardData ); } );
		
		_PrerenderQueueUI.Enqueue( pair );

		return pair.id;
	}

	/// <summary>
	/// Runs only on the UI instance. While the queue is empty it waits one frame at a time, then it
	/// processes batches of at most the number of free templates. For each batch it returns
	/// leftover templates to the free queue, runs every Update step, and waits until the panel
	/// exists and has no dirty draw calls. It then runs every LateUpdate step and waits a frame
	/// before the next batch.
	/// </summary>
	private IEnumerator Cor()
	{
		while ( true )
		{
			uint delayDeactive = 0;

			while ( _PrerenderQueueUI.Count == 0 )
			{
				++delayDeactive;
				if ( delayDeactive > 8 && _PrerenderQueueUI.Count == 0 && panel.gameObject.activeSelf )
				{
					delayDeactive = 0;
				}
				
				yield return new WaitForEndOfFrame();
			}

			while ( _PrerenderQueueUI.Count > 0 )
			{
				// Возвратить задействованные карты в пул карт
				while ( _BaseArrayCardBackup.Count > 0 )
				{ 
					_BaseArrayCardQueue.Enqueue( _BaseArrayCardBackup.Dequeue() );
				}

				int cachedBaseArrayCardSize = _BaseArrayCardQueue.Count;	// Запоминаем размер очереди карт
				List<CallBackPair> actions = new List<CallBackPair>();		// Создаем список динамических делегатов
				int requestSize = _PrerenderQueueUI.Count;

				// The bound is re-read on each pass, so it shrinks as entries are dequeued. A
				// cancelled entry loses its _ignoreTask id and steps i back, so it does not take a
				// template slot.
				for( int i = 0; i < Mathf.Min( _PrerenderQueueUI.Count, cachedBaseArrayCardSize ); ++i )
				{
					CallBackPair cbp = _PrerenderQueueUI.Dequeue();
					if ( _ignoreTask.Contains( cbp.id ) )
					{
						_ignoreTask.Remove( cbp.id );
						--i;
						Debug.Log( "$$ bake task " + cbp.id + " is canceled." );
					}
					else
						actions.Add( cbp );
				}

				for( int i = 0; i < actions.Count; ++i )
					actions[i].Update();

				// Waits until NGUI has rebuilt the panel's draw calls after SetArrayCardData, so
				// the camera renders the updated templates. It also waits for as long as panel is
				// null.
				while ( null == panel || panel.drawCalls.Exists( (UIDrawCall dc) => { 
						return dc.isDirty;
					} ) )
				{
					yield return new WaitForEndOfFrame();
				}

				// Runs in the same order as the Update steps, so each LateUpdate dequeues from
				// _BaseArrayCardBackup the template its own Update assigned.
				for( int i = 0; i < actions.Count; ++i )
				{
					if ( _ignoreTask.Contains( actions[i].id ) )
					{
						_ignoreTask.Remove( actions[i].id );
						// A template cancelled after Update was assigned is moved back to the free
						// queue here, and LateUpdate is skipped for the same entry.
						_BaseArrayCardQueue.Enqueue( _BaseArrayCardBackup.Dequeue() );
						Debug.Log( "$$ bake task " + actions[i].id + " is canceled." );
						continue;
					}

					actions[i].LateUpdate();
				}
				yield return new WaitForEndOfFrame();
			}

			yield return new WaitForEndOfFrame();
		}
	}

	private IEnumerator m_bakeCor = null;



	/// <summary>
	/// Unless a template is passed in, it takes the next free template and records it in
	/// _BaseArrayCardBackup. It then loads the card id from cardData when given, or from cardID
	/// otherwise.
	/// </summary>
	private void doCreateCardTexUI_Update( int cardID, int texWidth, Action<Texture> onFinishBake, CardDataVo cardData = null, BaseArrayCard baseArrayCard = null )
	{
		if ( baseArrayCard == null )
		{
			baseArrayCard = _BaseArrayCardQueue.Dequeue();
			_BaseArrayCardBackup.Enqueue( baseArrayCard );
		}
		baseArrayCard.SetArrayCardData( cardData == null ? cardID : cardData.m_nCardId, 0, true );
		
	}

	/// <summary>
	/// Takes the template at the head of _BaseArrayCardBackup and limits the UI camera's depth
	/// range to that template's clipOffset entry. It then renders colour over black and the mask
	/// over white, at texWidth square. Type 0 blits through the alpha-clip material into a pooled
	/// RenderTexture and passes that on; type 1 blits into a temporary texture and reads it into a
	/// pooled Texture2D. Both types return the template to the free queue before calling
	/// onFinishBake.
	/// </summary>
	private void doCreateCardTexUI_LateUpdate( int cardID, int texWidth, int type, Action<Texture> onFinishBake, CardDataVo cardData = null )
	{
		BaseArrayCard bac = _BaseArrayCardBackup.Dequeue();
		// The template name is parsed as an int; Start names the templates 0 through 11.
		InstanceUI.camera.nearClipPlane = clipOffset[ int.Parse( bac.name ) ].x;
		InstanceUI.camera.farClipPlane = clipOffset[ int.Parse( bac.name ) ].y;
			
		RenderTexture rtOriginal = RenderTexture.GetTemporary( texWidth, texWidth, 0, bestRenderTextureFormat );
		InstanceUI.camera.targetTexture = rtOriginal;
		// Marks the previous contents of the temporary target as not needed before the camera
		// renders into it.
		rtOriginal.DiscardContents();
		InstanceUI.camera.backgroundColor = Color.black;
		InstanceUI.camera.Render();

		RenderTexture rtMask = RenderTexture.GetTemporary( texWidth, texWidth, 0, bestAlphaTestFormat );
		InstanceUI.camera.targetTexture = rtMask;
		rtMask.DiscardContents();
		InstanceUI.camera.backgroundColor = Color.white;
		InstanceUI.camera.Render();
			
		if ( 0 == type )
		{
			RenderTexture bakedRt = cachedRenderTexture.GetTexture( texWidth );
			bakedRt.DiscardContents();
		
			RenderTexture cachedActive = RenderTexture.active;

			// The material is created once per instance and then reused; only _CompareTex changes
			// from one bake to the next.
			if ( null == mat_alphaClip )
				mat_alphaClip = new Material( Shader.Find( "Unlit/BakedTexAlphaClip" ) );
			mat_alphaClip.SetTexture( "_CompareTex", rtMask );
			Graphics.Blit( rtOriginal, bakedRt, mat_alphaClip );

			_BaseArrayCardQueue.Enqueue( bac );
			InstanceUI.camera.targetTexture = null;
			RenderTexture.active = cachedActive;
			
			#region # Решение для повалившихся объектов
			// A null target or a MonoBehaviour target always gets the callback. For other targets,
			// the non-public instance field <>f__this is read; if that field exists and does not
			// hold a live MonoBehaviour (a destroyed one compares equal to null), the callback is
			// skipped and the texture is passed to ReleaseTexture. Targets without that field get
			// the callback.
			var target = ((Delegate)onFinishBake).Target;
			var cantakeback = true;
			if (target != null)
			{
				var tt = target.GetType();
				if (tt.IsSubclassOf(typeof(MonoBehaviour)) )
				{
					cantakeback = true;
				}
				else
				{
					var f = tt.GetField("<>f__this", System.Reflection.BindingFlags.NonPublic | 
						System.Reflection.BindingFlags.Public | 
						System.Reflection.BindingFlags.Instance);
					if (f != null)
					{
						var fv = f.GetValue(target);
						var com = fv as MonoBehaviour;
						//should be null when destroy the gameobject that component attached to.
						cantakeback = com != null;
					}
				}
			}
			if (cantakeback)
			{
				// Any exception from the callback is caught here and the texture is passed to
				// ReleaseTexture, so it does not escape into Cor.
				try {
					onFinishBake(bakedRt);
				}
				catch (MissingReferenceException ex) {
					ReleaseTexture(bakedRt);
				}
				catch (NullReferenceException ex) {
					ReleaseTexture(bakedRt);
				}
				catch (System.Exception ex) {
					ReleaseTexture(bakedRt);
				}
			}
			else
			{
				ReleaseTexture(bakedRt);
			}
			#endregion
		}
		else if ( 1 == type )
		{
			RenderTexture cachedActive = RenderTexture.active;
			// The card render is clipped against the mask into a temporary texture, and that
			// texture is what gets read back.
			if ( null == mat_alphaClip )
				mat_alphaClip = new Material( Shader.Find( "Unlit/BakedTexAlphaClip" ) );
			mat_alphaClip.SetTexture( "_CompareTex", rtMask );
			RenderTexture clippedRt = RenderTexture.GetTemporary( texWidth, texWidth, 0, RenderTextureFormat.Default, RenderTextureReadWrite.sRGB );
			Graphics.Blit( rtOriginal, clippedRt, mat_alphaClip );
			RenderTexture.active = clippedRt;

			Texture2D bakedTex = cachedTexture2D.GetTexture( texWidth );
			bakedTex.ReadPixels( new Rect( 0, 0, texWidth, texWidth ), 0, 0 );
			bakedTex.Apply();
            
			RenderTexture.active = cachedActive;
			RenderTexture.ReleaseTemporary( clippedRt );
			RenderTexture.ReleaseTemporary( InstanceUI.camera.targetTexture );
			InstanceUI.camera.targetTexture = null;
			_BaseArrayCardQueue.Enqueue( bac );
			
			// Only MissingReferenceException and NullReferenceException are caught in this branch.
			// Other exceptions propagate out of LateUpdate into Cor's MoveNext and then Update.
			try {
				onFinishBake(bakedTex);
			}
			catch (MissingReferenceException ex) {
				ReleaseTexture(bakedTex);
			}
			catch (NullReferenceException ex) {
				ReleaseTexture(bakedTex);
			}
		}

		RenderTexture.ReleaseTemporary( rtOriginal );
		RenderTexture.ReleaseTemporary( rtMask );
	}

	/// <summary>
	/// Runs from Update with _isBaking already set. The OnBakeTexture callback on the BaseCard
	/// component passes the texture on, moves the clone back up to y 1000, destroys it and clears
	/// _isBaking. If that callback never fires, Update starts no further world-card tasks.
	/// </summary>
	private static void doCreateCardTex( int cardID, int texWidth, GameObject baseCard, Action<Texture2D> onFinishBake, bool excludeNoBaked, CardDataVo cardData = null )
	{
		BaseCard cardInst = baseCard.GetComponent< BaseCard >();
		cardInst.OnBakeTexture = ( tex ) => 
		{ 
			onFinishBake( tex );

			cardInst.transform.position = Vector3.up * 1000;
				
			Destroy( cardInst.gameObject );
			_isBaking = false;
		};

		cardInst.BakeCardTex( texWidth, excludeNoBaked, true );
	}

	/// <summary>
	/// Steps the UI coroutine, which only the UI instance has, then runs world-card tasks.
	/// _isBaking gates only the entry into the loop: once started, the loop runs every queued task
	/// in the same frame, and each task sets _isBaking again.
	/// </summary>
	void Update()
	{
		if ( m_bakeCor != null )
			m_bakeCor.MoveNext();

		if( !_isBaking && _PrerenderQueue.Count > 0 )
		{
			while( _PrerenderQueue.Count > 0 )
			{
				Action task = _PrerenderQueue.Dequeue() as Action;
				_isBaking = true;
				task();
			}
		}
	}

	/// <summary>
	/// Renders the named camera once into a width x height render texture, reads it into an RGB24
	/// texture and writes it as PNG to Application.persistentDataPath + path + filename + ".png".
	/// The parts are concatenated as they are, so path supplies the separators. The camera depth is
	/// set to 0 during the capture and to -1 afterwards.
	/// </summary>
	public void MakeCameraImg(string strCamName, string path = "/", string filename = "share", int width = 640, int height = 1136)
	{
		Camera mCam = GameObject.Find(strCamName).GetComponent<Camera>();
		if ( null == mCam )
			return;

        mCam.depth = 0;

		Rect CutRect = new Rect(0f, 0f, 1f, 1f);
        RenderTexture rt = new RenderTexture(width, height, 2);

		mCam.pixelRect = new Rect( 0, 0, Screen.width, Screen.height );
        mCam.targetTexture = rt;
		Texture2D screenShot= new Texture2D( (int)(width * CutRect.width), (int)(height * CutRect.height), TextureFormat.RGB24, false);
        mCam.Render();
        // ReadPixels copies from RenderTexture.active, so rt is made active for the read and
        // cleared afterwards.
        RenderTexture.active = rt;
		screenShot.ReadPixels( new Rect( width * CutRect.x, width * CutRect.y, width * CutRect.width, height * CutRect.height), 0, 0);
        mCam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        byte[] bytes = screenShot.EncodeToPNG();
        mCam.depth = -1;
        
        FileStream file = File.Open(Application.persistentDataPath + path + filename + ".png", FileMode.OpenOrCreate);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(bytes);
        file.Close();		
    }

	/// <summary>
	/// All four layouts under the named camera are hidden first; then only the one for type is
	/// shown and filled from Globals user data and the login server name. An unknown type leaves
	/// all four hidden. For the card and arena layouts, args[0] is the card id, cast to int, and 0
	/// is used when args is null or empty.
	/// </summary>
	public void SetShareContent(string strCamName, GameDefine.SCREENSHOT_TYPE type, params object[] args)
	{
		Camera mCam = GameObject.Find(strCamName).GetComponent<Camera>();
		if ( null == mCam )
			return;

		GameObject scPVPWinNormal = MGUtility.GetObj(mCam.gameObject, "ScreenShotPVPWin");
		GameObject scPVPWinLegend = MGUtility.GetObj(mCam.gameObject, "ScreenShotPVPWinLegend");
		GameObject scCard = MGUtility.GetObj(mCam.gameObject, "ScreenShotCard");
		GameObject scArenaWin = MGUtility.GetObj(mCam.gameObject, "ScreenShotArenaWin");

		scPVPWinNormal.SetActive(false);
		scPVPWinLegend.SetActive(false);
		scCard.SetActive(false);
		scArenaWin.SetActive(false);

		switch (type)
		{
			case GameDefine.SCREENSHOT_TYPE.SHARE_CARD:
                scCard.SetActive(true);
				MGUtility.GetCompt<UILabel>(scCard, "TextContainer/name").text = Globals.Instance.m_userData.realName;
				MGUtility.GetCompt<UILabel>(scCard, "TextContainer/lv").text = Globals.Instance.m_userData.m_nLv.ToString();
				LoginServerData ls = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
				MGUtility.GetCompt<UILabel>(scCard, "TextContainer/server").text = ls.CurrServerInfo.name.Value;

				BaseArrayCard ba = MGUtility.GetCompt<BaseArrayCard>(scCard, "Card");
				int cardID = null != args && args.Length > 0 ? (int)args[0] : 0;
				ba.SetArrayCardData(cardID);
				
				break;
			case GameDefine.SCREENSHOT_TYPE.SHARE_PVP_WIN:
                scPVPWinNormal.SetActive(true);
				MGUtility.GetCompt<UILabel>(scPVPWinNormal, "TextContainer/name").text = Globals.Instance.m_userData.realName;
				MGUtility.GetCompt<UILabel>(scPVPWinNormal, "TextContainer/lv").text = Globals.Instance.m_userData.m_nLv.ToString();
				LoginServerData ls2 = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
				MGUtility.GetCompt<UILabel>(scPVPWinNormal, "TextContainer/server").text = ls2.CurrServerInfo.name.Value;
				StairInfo stairInfo = null;
				StairInfo.StairMap.TryGetValue(Globals.Instance.m_userData.m_stair, out stairInfo);
				MGUtility.GetCompt<UILabel>(scPVPWinNormal, "TextContainer/context").text = string.Format(MessageManager.Instance.GetMessageInfo(629), stairInfo.BattleName);

				MGUtility.GetCompt<UITexture>(scPVPWinNormal, "LevelContainer/LevelIcon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(string.Format("Opening/RankLevel/{0}", stairInfo.StairRank));
				MGUtility.GetCompt<UITexture>(scPVPWinNormal, "LevelContainer/LevelIcon_hl").mainTexture = MGUtility.GetCompt<UITexture>(scPVPWinNormal, "LevelContainer/LevelIcon").mainTexture;
				MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(scPVPWinNormal, "LevelContainer/NumIcon"), "RankLevelAtlas", stairInfo.RankNum + "", false);
				MGUtility.GetCompt<UISprite>(scPVPWinNormal, "LevelContainer/NumIcon").MakePixelPerfect();
				// Star_1 to Star_5 are shown for indices below m_star. For example, m_star 3 shows
				// Star_1 to Star_3 and hides the other two.
				for (int i = 0; i < 5; ++i)
				{
					MGUtility.GetObj(scPVPWinNormal, "LevelContainer/StarWidget/Star_" + (i + 1)).SetActive(i < Globals.Instance.m_userData.m_star);
				}

				break;
			case GameDefine.SCREENSHOT_TYPE.SHARE_PVP_LEGEND_WIN:
                scPVPWinLegend.SetActive(true);
				MGUtility.GetCompt<UILabel>(scPVPWinLegend, "TextContainer/name").text = Globals.Instance.m_userData.realName;
				MGUtility.GetCompt<UILabel>(scPVPWinLegend, "TextContainer/lv").text = Globals.Instance.m_userData.m_nLv.ToString();
				MGUtility.GetCompt<UILabel>(scPVPWinLegend, "Common/Score/Label").text = Globals.Instance.m_userData.m_stairScore.ToString();
				MGUtility.GetCompt<UILabel>(scPVPWinLegend, "score").text = string.Format(MessageManager.Instance.GetMessageInfo(630), Globals.Instance.m_userData.m_stairScore.ToString());

				// The two frames and the enemy block are shown only when the enemy has a non-empty
				// name.
				MGUtility.GetObj(scPVPWinLegend, "TextContainer/Fram/Fram2").SetActive(!string.IsNullOrEmpty(BattleData.Instance.m_enemyData.m_strName));
				MGUtility.GetObj(scPVPWinLegend, "TextContainer/Fram/Fram1").SetActive(!string.IsNullOrEmpty(BattleData.Instance.m_enemyData.m_strName));
				MGUtility.GetObj(scPVPWinLegend, "EnemyContainer").SetActive(!string.IsNullOrEmpty(BattleData.Instance.m_enemyData.m_strName));
				MGUtility.GetCompt<UILabel>(scPVPWinLegend, "EnemyContainer/desc").text = string.Format(MessageManager.Instance.GetMessageInfo(631), BattleData.Instance.m_enemyData.m_strName);
				LoginServerData ls3 = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
				MGUtility.GetCompt<UILabel>(scPVPWinLegend, "TextContainer/server").text = ls3.CurrServerInfo.name.Value;

				break;
			case GameDefine.SCREENSHOT_TYPE.SHARE_ARENA_WIN:
                scArenaWin.SetActive(true);
				MGUtility.GetCompt<UILabel>(scArenaWin, "TextContainer/name").text = Globals.Instance.m_userData.realName;
				MGUtility.GetCompt<UILabel>(scArenaWin, "TextContainer/lv").text = Globals.Instance.m_userData.m_nLv.ToString();
				MGUtility.GetCompt<UILabel>(scArenaWin, "winNum").text = string.Format(MessageManager.Instance.GetMessageInfo(627), Globals.Instance.m_arenaData.m_nWin);
				MGUtility.GetCompt<UILabel>(scArenaWin, "desc").text = string.Format(MessageManager.Instance.GetMessageInfo(628), Globals.Instance.m_arenaData.m_nWin);
				LoginServerData ls4 = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
				MGUtility.GetCompt<UILabel>(scArenaWin, "TextContainer/server").text = ls4.CurrServerInfo.name.Value;

				BaseArrayCard ba2 = MGUtility.GetCompt<BaseArrayCard>(scArenaWin, "Card");
				int cardID2 = null != args && args.Length > 0 ? (int)args[0] : 0;
				ba2.SetArrayCardData(cardID2);

				break;
		}
	}

	/// <summary>
	/// Coroutine form of MakeCameraImg. It first waits for TakeShot to put a screen grab on
	/// ShareItem, then renders mCam to the file with FileMode.Create and hides ShareItem again.
	/// </summary>
	[Obsolete]
	private IEnumerator MakeCameraImgCB( Camera mCam, int width = 1080, int height = 1980, string path = "/", string filename = "share" )
	{
		yield return StartCoroutine(TakeShot(mCam));
		 
        Rect CutRect = new Rect(0f, 0f, 1f, 1f);
        RenderTexture rt = new RenderTexture(width, height, 2);
		mCam.pixelRect = new Rect( 0, 0, Screen.width, Screen.height );
		mCam.targetTexture = rt;

		Texture2D screenShot= new Texture2D( (int)(width * CutRect.width), (int)(height * CutRect.height), TextureFormat.RGB24, false);
        mCam.Render();
        RenderTexture.active = rt;

		screenShot.ReadPixels( new Rect( width * CutRect.x, width * CutRect.y, width * CutRect.width, height * CutRect.height ), 0, 0);
        mCam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        byte[] bytes = screenShot.EncodeToPNG();
        FileStream file = File.Open(Application.persistentDataPath + path + filename + ".png", FileMode.Create);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(bytes);
        file.Close();
        mCam.transform.Find("ShareItem").gameObject.SetActive(false);
		
	}



	/// <summary>
	/// Shows ShareItem. With useReadPixels it waits for the end of the frame, reads the whole
	/// screen into texture and shows it on shareOneShotBg at pixel-perfect size. Otherwise it calls
	/// Application.CaptureScreenshot to save prefix.png at the given scale factor.
	/// </summary>
	[Obsolete]
	private IEnumerator TakeShot( Camera mCam )
	{
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		Rect screenRect = new Rect(0, 0, screenWidth, screenHeight);
        mCam.transform.Find("ShareItem").gameObject.SetActive(true);

		if (useReadPixels)
		{
			yield return new WaitForEndOfFrame();
			texture = new Texture2D(screenWidth, screenHeight, TextureFormat.RGB24, false);
			texture.ReadPixels(screenRect, 0, 0);
			texture.Apply();
			byte[] bytes = texture.EncodeToPNG();
			UITexture _tex = mCam.transform.Find("ShareItem/shareOneShotBg").GetComponent<UITexture>();
			_tex.mainTexture = texture;
			_tex.MakePixelPerfect();
		}
		else
		{
			Application.CaptureScreenshot(prefix + ".png", scale);
		}
	}
}
