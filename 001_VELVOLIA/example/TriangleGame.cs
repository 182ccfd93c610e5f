/*
 * Asks for a 640x480 back buffer, builds the effect with identity world, view and projection in
 * LoadContent, which Run calls only after the device exists, then each frame clears to dark blue
 * and draws the triangle, calling Exit once total game time reaches three seconds.
 */
using VELVOLIA;

// The example game: one triangle through the effect of ./vertex.txt and ./pixel.txt, for three seconds.
class TriangleGame : Game
{
	GraphicsDeviceManager graphics;
	Effect effect;
	/// <summary>
	/// Nine floats, which DrawUserPrimitives reads as 9 / 3 = 3 vertices, one triangle.
	/// </summary>
	float[] triangle={ 0.0f, 0.5f, 0.0f, -0.5f, -0.5f, 0.0f, 0.5f, -0.5f, 0.0f };

	TriangleGame()
	{
		graphics=new GraphicsDeviceManager(this);
		graphics.PreferredBackBufferWidth=640;
		graphics.PreferredBackBufferHeight=480;
	}
	protected override void LoadContent()
	{
		effect=new Effect(graphics.GraphicsDevice,"vertex","pixel");
		effect.World=Matrix.Identity;
		effect.View=Matrix.Identity;
		effect.Projection=Matrix.Identity;
	}
	protected override void Update(GameTime gameTime)
	{
		if(gameTime.TotalGameTime.TotalSeconds>=3)
		{
			Exit();
		}
	}
	protected override void Draw(GameTime gameTime)
	{
		graphics.GraphicsDevice.Clear(0.0f,0.0f,0.5f,1.0f);
		effect.Apply();
		graphics.GraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleList,triangle);
	}
	static void Main()
	{
		new TriangleGame().Run();
	}
}
