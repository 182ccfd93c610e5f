/*
 * Collects the back-buffer preferences for one Game and links that Game, this manager and its
 * GraphicsDevice in a static registry. The constructor registers the game with no device.
 * CreateDevice later builds a GraphicsDevice from the current preferences and the game's window,
 * then stores it in the registry entry. Lookups in either direction go through that shared list
 * until Dispose removes the entry.
 */
using System;
using System.Collections.Generic;

namespace VELVOLIA
{
	public class GraphicsDeviceManager
	{
		public static readonly int DefaultBackBufferHeight;
		public static readonly int DefaultBackBufferWidth;
		public static readonly SurfaceFormat DefaultSurfaceFormat;
		public static readonly DepthFormat DefaultDepthStencilFormat;
		/// <summary>
		/// Shared by all instances: each constructor adds one entry and Dispose removes it.
		/// </summary>
		static List<game_registration> game_register=new List<game_registration>();
		game_registration my_registration;
		Game the_game;
		public static readonly SurfaceFormat[] ValidAdapterFormats;
		public static readonly SurfaceFormat[] ValidBackBufferFormats;
		public static readonly DepthFormat[] ValidBackDepthBufferFormats;
		private int preferredheight;
		private int preferredwidth;
		private bool iswindowed;
		private SurfaceFormat preferredbackbufferformat;
		private DepthFormat preferreddepthstencilformat;
		
		public int PreferredBackBufferHeight{
			get{return preferredheight;}
			set{preferredheight = value;}
		}
		public int PreferredBackBufferWidth{
			get{return preferredwidth;}
			set{preferredwidth = value;}
		}
		/// <summary>
		/// Stored inverted as iswindowed, which the constructor sets to true, so IsFullScreen
		/// starts false.
		/// </summary>
		public bool IsFullScreen{
			get{return !iswindowed;}
			set{iswindowed=!value;}
		}
		public SurfaceFormat PreferredBackBufferFormat{
			get{return preferredbackbufferformat;}
			set{preferredbackbufferformat=value;}
		}
		public DepthFormat PreferredDepthStencilFormat{
			get{return preferreddepthstencilformat;}
			set{preferreddepthstencilformat=value;}
		}

		static GraphicsDeviceManager ()
		{
		    DefaultBackBufferHeight = 600;
		    DefaultBackBufferWidth = 800;
		    DefaultSurfaceFormat = SurfaceFormat.Color;
		    DefaultDepthStencilFormat = DepthFormat.Depth24Stencil8;
		    ValidAdapterFormats = new SurfaceFormat[]{
			SurfaceFormat.Color
		    };
		    ValidBackBufferFormats = new SurfaceFormat[]{
			SurfaceFormat.Color
		    };
		    ValidBackDepthBufferFormats = new DepthFormat[]{
			DepthFormat.Depth24Stencil8
		    };
			
		}
		/// <summary>
		/// Linear scan where the first entry for the game wins. It throws if the game has no entry,
		/// either never registered or already removed by Dispose.
		/// </summary>
		internal static GraphicsDeviceManager GetGameManager(Game g)
		{
			foreach(game_registration r in game_register)
			{
				if(r.game==g)
				{
					return r.device_manager;
				}
			}
			throw new Exception("Game has not registered a GraphicsDeviceManager");
		}
		/// <summary>
		/// Matches by device. An entry whose device is not created yet holds null, so a null
		/// argument matches the first such entry.
		/// </summary>
		internal static Game GetGame(GraphicsDevice dev)
		{
			foreach(game_registration r in game_register)
			{
				if(r.device==dev)
				{
					return r.game;
				}
			}
			throw new Exception("GraphicsDevice is not associated with a Game");
		}
		/// <summary>
		/// Null until CreateDevice has run.
		/// </summary>
		public GraphicsDevice GraphicsDevice
		{
			get{return my_registration.device;}		
		}

		public GraphicsDeviceManager (Game game)
		{
		    	the_game = game;
			my_registration = new game_registration(game,this,null);
			game_register.Add(my_registration);
		    	preferredheight=DefaultBackBufferHeight;
			preferredwidth=DefaultBackBufferWidth;
			iswindowed=true;
			preferreddepthstencilformat=DefaultDepthStencilFormat;
			preferredbackbufferformat=DefaultSurfaceFormat;
		}
		/// <summary>
		/// Reads the preferences as they stand at call time and stores the new device in this
		/// manager's entry, which GraphicsDevice and GetGame then return. A second call replaces
		/// the stored device.
		/// </summary>
		internal GraphicsDevice CreateDevice()
		{
			GraphicsDevice dev=new GraphicsDevice(iswindowed,preferredwidth,preferredheight,preferredbackbufferformat,preferreddepthstencilformat,the_game.Window);
			my_registration.device=dev;
			return dev;
		}

		public void Dispose ()
		{
			game_register.Remove(my_registration);
		}
		private class game_registration
		{
			public Game game;
			public GraphicsDeviceManager device_manager;
			public GraphicsDevice device;
			public game_registration(Game g,GraphicsDeviceManager m, GraphicsDevice dev)
			{
				Console.WriteLine("Game Registered");
				game=g;
				device_manager=m;
				device=dev;
			}
		}
	}
}
