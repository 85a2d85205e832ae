/*
 * Re-anchors a GUITexture once on Start so a layout authored for an 800x480 screen keeps its
 * distance from the chosen corner at any resolution. Margins are measured against defaultWidth and
 * defaultHeight, then reapplied from the actual Screen size. Only the first true flag counts, in
 * the order left-bottom, right-bottom, left-top, right-top.
 */
using UnityEngine;

public class Anchor : MonoBehaviour {
	
	public bool LeftBottomAlign = false; 
	public bool RightBottomAlign = false; 
	public bool LeftTopAlign = false; 
	public bool RightTopAlign = false; 
	public float marginLeft;	
	public float marginRight;	
	public float marginTop;	
	public float marginBottom;			
	public float defaultWidth = 800f;	// 初始设置宽度值为 800				
	public float defaultHeight = 480f;	// 初始设置高度值为 480
	
	// 文理坐标
	private float x = 0f;
	private float y = 0f;		
	// Use this for initialization
	void Start () {
		// Left-bottom keeps the inset's existing x and y, writing the same rect back.
		if (LeftBottomAlign)   // 左下对齐
		{
			x = this.guiTexture.pixelInset.x;
			y = this.guiTexture.pixelInset.y;			
			
			this.guiTexture.pixelInset = new Rect(x, y, this.guiTexture.pixelInset.width, this.guiTexture.pixelInset.height);
		}
		else if (RightBottomAlign) // 右下对齐
		{
			// Example: inset x 700 and width 64 on the 800-wide design give marginRight 36, so on
			// a 1280-wide screen x becomes 1280 - 64 - 36 = 1180.
			marginRight = defaultWidth - this.guiTexture.pixelInset.x - this.guiTexture.pixelInset.width;			
			
			x = Screen.width - (int)this.guiTexture.pixelInset.width - marginRight;
			y = this.guiTexture.pixelInset.y;
			
			this.guiTexture.pixelInset = new Rect(x, y, this.guiTexture.pixelInset.width, this.guiTexture.pixelInset.height);			
		}	
		else if (LeftTopAlign) // 左上对齐
		{
			marginTop = defaultHeight - this.guiTexture.pixelInset.y - this.guiTexture.pixelInset.height;
			
			x = this.guiTexture.pixelInset.x;
			// The height is truncated to an int before subtracting, so a fractional height shifts
			// y by its fractional part.
			y = Screen.height - (int)this.guiTexture.pixelInset.height - marginTop;
			
			this.guiTexture.pixelInset = new Rect(x, y, this.guiTexture.pixelInset.width, this.guiTexture.pixelInset.height);			
		}	
		else if (RightTopAlign) // 右上对齐
		{
			marginRight = defaultWidth - this.guiTexture.pixelInset.x - this.guiTexture.pixelInset.width;						
			marginTop = defaultHeight - this.guiTexture.pixelInset.y - this.guiTexture.pixelInset.height;
						
			x = Screen.width - (int)this.guiTexture.pixelInset.width - marginRight;
			y = Screen.height - (int)this.guiTexture.pixelInset.height - marginTop;
			
			this.guiTexture.pixelInset = new Rect(x, y, this.guiTexture.pixelInset.width, this.guiTexture.pixelInset.height);			
		}	
	}
}
