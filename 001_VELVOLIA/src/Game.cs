/*
 * Creates the device through the manager found for this game, runs Initialize and LoadContent
 * once, then loops Update, Draw and a buffer swap with stopwatch total and since-last times. Exit
 * only sets a flag, so that frame still draws and swaps before EndDraw.
 */
using System;
using System.Diagnostics;

namespace VELVOLIA
{
	public class Game
	{
		GameWindow window=new GameWindow();
		bool exiting=false;

		public GameWindow Window
		{
			get{return window;}
		}
		public void Run()
		{
			GraphicsDeviceManager.GetGameManager(this).CreateDevice();
			Initialize();
			LoadContent();
			Stopwatch clock=Stopwatch.StartNew();
			TimeSpan last=TimeSpan.Zero;
			while(!exiting)
			{
				TimeSpan now=clock.Elapsed;
				GameTime gametime=new GameTime(now,now-last);
				last=now;
				Update(gametime);
				Draw(gametime);
				window.SwapBuffers();
			}
			window.EndDraw();
		}
		public void Exit()
		{
			exiting=true;
		}
		protected virtual void Initialize()
		{
		}
		protected virtual void LoadContent()
		{
		}
		protected virtual void Update(GameTime gameTime)
		{
		}
		protected virtual void Draw(GameTime gameTime)
		{
		}
	}
}
