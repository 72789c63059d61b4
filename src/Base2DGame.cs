using UnityEngine;

/// <summary>
/// The base of each 2D game screen: Unity's Start calls Init, Update calls HandleInput and OnGUI
/// calls UpdateGame.
/// </summary>
public class Base2DGame : MonoBehaviour
{
	protected Font m_pFontArial;
	
	public void Start()
	{
		Init();
	}
	
	public void Update()
	{
		HandleInput();
	}
	
	public void OnGUI()
	{
		UpdateGame();
	}
	
	public virtual void Init() {}
	
	public virtual void InitGameVariables() {}
	
	public virtual void InitGraphics()
	{
		m_pFontArial = Resources.GetBuiltinResource<Font>("Arial.ttf");
	}
	
	public virtual void InitSounds() {}
	
	public virtual void UpdateGame() {}
	
	public virtual void Draw() {}
	
	public virtual void HandleInput() {}
}
