/*
 * Builds sprite geometry like a normal sprite. The outer and inner pixel rectangles are first
 * inset by one pixel on each side, then turned into texture coordinates and filled according to
 * the sprite's type.
 */
using UnityEngine;

public class SnapOnePixelSprite : UISprite 
{
    
    
    public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        
        Texture tex = mainTexture;
        if (tex == null) return;
        // The sprite is looked up by name once and cached; without a texture or a matching sprite,
        // nothing is drawn.
        if (mSprite == null) mSprite = atlas.GetSprite(spriteName);
        if (mSprite == null) return;    

        // modify uv for border size is one
        mOuterUV.Set(mSprite.x + 1, mSprite.y + 1, mSprite.width - 2, mSprite.height - 2);
        // A 20x20 sprite at (0,0) with borders of 4 gets the outer rect (1,1,18,18) and the inner
        // rect (5,5,10,10).
        mInnerUV.Set(mSprite.x + mSprite.borderLeft + 1, mSprite.y + mSprite.borderTop + 1,
            mSprite.width - 2 - mSprite.borderLeft - mSprite.borderRight, 
            mSprite.height - 2 - mSprite.borderBottom - mSprite.borderTop);

        // Both rects go from pixels to 0–1 coordinates using the texture's width and height.
        mOuterUV = NGUIMath.ConvertToTexCoords(mOuterUV, tex.width, tex.height);
        mInnerUV = NGUIMath.ConvertToTexCoords(mInnerUV, tex.width, tex.height);

        // A type with no case here adds no vertices.
        switch (type)
        {
            case Type.Simple:
                SimpleFill(verts, uvs, cols);
                break;

            case Type.Sliced:
                SlicedFill(verts, uvs, cols);
                break;

            case Type.Filled:
                FilledFill(verts, uvs, cols);
                break;

            case Type.Tiled:
                TiledFill(verts, uvs, cols);
                break;

            case Type.Advanced:
                AdvancedFill(verts, uvs, cols);
                break;
        }
        
    }

}
