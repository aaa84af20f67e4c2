using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class MainGame : Game
{
    public static GraphicsDeviceManager graphicsManager;
    public static SpriteBatch spriteBatch;
    public static ContentManager GameContent;

    // Post-processing component and its selected preset
    private PostProcessor gameFade;
    private int controlState;

    // Display resolution and cursor position
    public static int MouseX, MouseY;
    public static int DisplayWidth, DisplayHeight;

    // Control states
    private KeyboardState oldkbstate = default(KeyboardState);
    private GamePadState oldpadstate = default(GamePadState);
    private KeyboardState kbstate = default(KeyboardState);
    private GamePadState padstate = default(GamePadState);

    // Global game states
    public static bool OverlayEnabled = true;

    // Global shader states
    public static SamplerState AnisotropicSampler = new SamplerState { Filter = TextureFilter.Anisotropic, MaxAnisotropy = 8 };
    public static SamplerState LinearSampler = new SamplerState { Filter = TextureFilter.Point, MaxAnisotropy = 8 };
    public static RasterizerState WireframeRasterizer = new RasterizerState { FillMode = FillMode.WireFrame }, SolidRasterizer = new RasterizerState { FillMode = FillMode.Solid };
    public static Matrix Projection = Matrix.Identity, ViewMatrix = Matrix.Identity, WorldMatrix = Matrix.Identity;

    // Global Camera Settings
    public static double FieldOfView = MathHelper.PiOver4;
    public static double NearPlane = 1.0;
    public static double FarPlane = 32000;
    public static double AspectRatio = (16.0 / 9.0);
    public static float CameraX = 0.0f,
        CameraY = 0.0f,
        CameraZ = 10.0f,
        TargetX = 0.0f,
        TargetY = 1.0f,
        TargetZ = 10.0f;
    public static float UpX = Vector3.Up.X, UpY = Vector3.Up.Y, UpZ = Vector3.Up.Z;

    public MainGame()
    {
        Content.RootDirectory = "Content";
        GameContent = Content;

        // Initialize display resolution
        DisplayWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
        DisplayHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

        // Create new graphics device manager
        graphicsManager = new GraphicsDeviceManager(this);
        graphicsManager.PreferMultiSampling = true;
        graphicsManager.SynchronizeWithVerticalRetrace = true;
        // Before a device exists MonoGame asks for 32 samples, more than OpenGL drivers offer (Mesa
        // llvmpipe under Xvfb has 4), so no window or GL context is made. With 4, Mesa leaves some
        // multisampled render targets incomplete (the bloom's scene target draws black), so the
        // device is made without multisampling.
        graphicsManager.PreparingDeviceSettings += (sender, e) =>
        {
            e.GraphicsDeviceInformation.PresentationParameters.MultiSampleCount = 0;
        };

        // Initialize graphics settings
        GameState.Health = 1.0;
        GameState.Speed = 2.0;

        // Load all graphics settings and replace default values
        SceneBase.loadSettings("videoSettings.ini");
        GameState.Armor = SceneBase.readSetting("Video", "screenWidth", 800);
        GameState.Damage = SceneBase.readSetting("Video", "screenHeight", 600);
        GameState.Speed = SceneBase.readSetting("Video", "AAmode", 0);
        // AAmode is held to 0, 1 or 2, so the three branches below cover every value. A setting of
        // 5 falls into "full".
        GameState.Speed = SceneBase.clampValue(0, GameState.Speed, 2);
        GameState.Health = SceneBase.readSetting("Video", "gamma", 0);
        // Gamma is read as 0 to 100 and scaled to 0.0 to 1.0, so a setting of 75 gives 0.75.
        GameState.Health = SceneBase.clampValue(0, GameState.Health, 100) / 100.0;

        // Write the settings file
        SceneBase.writeSettings();

        // Check for invalid resolutions
        if (GameState.Armor < 800 || GameState.Damage < 600)
        {
            GameState.Armor = 800;
            GameState.Damage = 600;
        }
        // This runs after the minimum check, so the system bounds win. A screen smaller than
        // 800x600 ends up below that minimum.
        if (GameState.Armor > SceneBase.getSysWidthBounds() || GameState.Damage > SceneBase.getSysHeightBounds())
        {
            GameState.Armor = SceneBase.getSysWidthBounds();
            GameState.Damage = SceneBase.getSysHeightBounds();
        }

        // Establish graphics settings in directx
        graphicsManager.PreferredBackBufferWidth = (int)GameState.Armor;
        graphicsManager.PreferredBackBufferHeight = (int)GameState.Damage;

        // If the user has selected "none"
        if (GameState.Speed == 0.0)
        {
            OverlayEnabled = false;
            // Sampler states are only changed here, before anything is drawn. XNA does not allow
            // changing a state object once it has been bound to the device.
            AnisotropicSampler.MaxAnisotropy = 0;
            LinearSampler.MaxAnisotropy = 0;
            graphicsManager.PreferMultiSampling = false;
            graphicsManager.SynchronizeWithVerticalRetrace = false;
        }
        // If the user has selected "light"
        else if (GameState.Speed == 1.0)
        {
            OverlayEnabled = true;
            AnisotropicSampler.MaxAnisotropy = 4;
            LinearSampler.MaxAnisotropy = 4;
            graphicsManager.PreferMultiSampling = false;
            graphicsManager.SynchronizeWithVerticalRetrace = true;
        }
        // If the user has selected "full"
        else
        {
            OverlayEnabled = true;
            AnisotropicSampler.MaxAnisotropy = 8;
            LinearSampler.MaxAnisotropy = 8;
            graphicsManager.PreferMultiSampling = true;
            graphicsManager.SynchronizeWithVerticalRetrace = true;
        }

        // Load drawable components
        if (OverlayEnabled == true)
        {
            gameFade = new PostProcessor(this);
            Components.Add(gameFade);
        }
    }

    private void updateControls()
    {
        // Cycle control states
        oldkbstate = kbstate;
        oldpadstate = padstate;
        kbstate = Keyboard.GetState();
        padstate = GamePad.GetState(PlayerIndex.One);

        // Check for exit
        if (kbstate.IsKeyDown(Keys.Escape) ||
            padstate.Buttons.Back == ButtonState.Pressed) { this.Exit(); }

        // Cycle through the presets
        if (padstate.Buttons.A == ButtonState.Pressed &&
            oldpadstate.Buttons.A != ButtonState.Pressed ||
            (kbstate.IsKeyDown(Keys.D1) && oldkbstate.IsKeyUp(Keys.D1)))
        {
            // Wraps after the last preset. Because controlState starts at 0, the first press
            // selects preset 1. With 4 presets the order is 1, 2, 3, 0.
            controlState = (controlState + 1) % Preset.Presets.Length;
            gameFade.SetPreset(Preset.Presets[controlState]);
            gameFade.Visible = true;
        }
        // Toggle the post-processing
        if (padstate.Buttons.B == ButtonState.Pressed &&
            oldpadstate.Buttons.B != ButtonState.Pressed ||
            (kbstate.IsKeyDown(Keys.D2) && oldkbstate.IsKeyUp(Keys.D2)))
        {
            gameFade.Visible = !gameFade.Visible;
        }
        // Cycle through the quality levels
        if ((padstate.Buttons.X == ButtonState.Pressed &&
            oldpadstate.Buttons.X != ButtonState.Pressed ||
            (kbstate.IsKeyDown(Keys.D3) && oldkbstate.IsKeyUp(Keys.D3))))
        {
            gameFade.Visible = true;
            // Quality runs 0 to 3 and then wraps: from 3, 3 + 1 = 4 is above 3, so it drops to 0.
            gameFade.SetQuality(gameFade.GetQuality() + 1);
            if ((int)gameFade.GetQuality() > 3)
            {
                gameFade.SetQuality(0);
            }
        }
    }

    protected override void Initialize()
    {

        // Set the projection
        Projection = Matrix.CreatePerspectiveFieldOfView
            (
                (float)FieldOfView,
                (float)AspectRatio,
                (float)NearPlane,
                (float)FarPlane
            );

        // Center cursor
        SceneBase.lockCursor(this);

        // Pass along to continue initializing
        base.Initialize();
    }

    protected override void LoadContent()
    {
        // Create a new SpriteBatch, which can be used to draw textures.
        spriteBatch = new SpriteBatch(GraphicsDevice);
    }

    protected override void UnloadContent()
    {
    }

    public void SetMousePosition(double x, double y)
    {
        Microsoft.Xna.Framework.Input.Mouse.SetPosition((int)x, (int)y);
    }

    public void WarpMouse(double x, double y)
    {
        Microsoft.Xna.Framework.Input.Mouse.SetPosition((int)x, (int)y);
    }

    public double GetDisplayWidth()
    {
        return graphicsManager.GraphicsDevice.DisplayMode.Width;
    }

    public void SetWindowBorder(double chromeDebug)
    {
        // Only exactly 0 gives a borderless window; any other value gives a fixed single border.
        this.Window.IsBorderless = chromeDebug == 0;
    }

    protected override void Update(GameTime gameTime)
    {
        // Check for exit
        if (GameState.TertiaryBinding == 1) { this.Exit(); }

        // Check for trial mode
        if (GameState.Caption != "Trial")
        { if (!Guide.IsTrialMode) { GameState.PrimaryBinding = (Binding)0.0; } else { GameState.PrimaryBinding = (Binding)1.0; } }
        GameState.PrimaryBinding = (Binding)1.0;

        // Update global game states
        GameState.IsPaused = IsActive;

        // Track the cursor in debug mode
        this.IsMouseVisible = false;
        if ((bool)GameState.QuaternaryBinding)
        {
            MouseState mousestate = Microsoft.Xna.Framework.Input.Mouse.GetState();
            MouseX = mousestate.X;
            MouseY = Microsoft.Xna.Framework.Input.Mouse.GetState().Y;
        }
        SceneBase.check();

        // View title if debugmode is yes
        if ((bool)GameState.QuaternaryBinding) { this.Window.Title = SceneBase.windowTitle; }

        // Total game time since start, in milliseconds.
        SceneBase.gameTimeStatic = gameTime.TotalGameTime.TotalMilliseconds;

        base.Update(gameTime);
    }

    protected override void Draw(GameTime gameTime)
    {
        // Begin capturing the scene for post-processing
        if (OverlayEnabled == true) { gameFade.BeginSceneCapture(); }

        // Setup graphics device
        // Clear the backbuffer
        GraphicsDevice.Clear(Color.Black);
        // Set blend state
        GraphicsDevice.BlendState = BlendState.AlphaBlend;
        GraphicsDevice.DepthStencilState = DepthStencilState.Default;
        // Culling is off, so both faces of every triangle are drawn.
        GraphicsDevice.RasterizerState = RasterizerState.CullNone;
        GraphicsDevice.SamplerStates[0] = AnisotropicSampler;

        // Draw normally
        SceneBase.drawComponents();
        // Components, including the post-processor added in the constructor, draw after the scene.
        base.Draw(gameTime);
    }
}
