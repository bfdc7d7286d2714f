using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Microsoft.Xna.Framework;
using Xunit;
using Xunit.Sdk;

// Games run one after another: MonoGame keeps one current Game, and xdotool plays one window.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Middle_School_Mayhem.Tests
{
    /// <summary>
    /// Runs the real Game1 in its window under Xvfb and steps a test's script between its frames.
    /// The script yields how many frames to wait, and plays the window with xdotool's real input.
    /// </summary>
    class GameRun : DrawableGameComponent
    {
        static bool inOwnProcess;
        //What the game printed
        public static string Printed;
        static Process xdotool;
        IEnumerator<int> script;
        int wait;
        bool started;
        //Whether the game drew its last frame: a slow tick runs updates without drawing
        bool drawn;
        bool finished;
        Exception failure;

        GameRun(Game1 game, Func<Game1, IEnumerable<int>> steps) : base(game)
        {
            script = steps(game).GetEnumerator();
            //The script starts once the window is on the screen, focused, with the mouse inside
            Move(400, 240);
        }

        /// <summary>
        /// Runs a game test of GameTests on its own: a second game in one process makes no window
        /// on Xvfb's GL.
        /// </summary>
        static int Main(string[] args)
        {
            inOwnProcess = true;
            try
            {
                typeof(GameTests).GetMethod(args[0]).Invoke(new GameTests(), null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }

        /// <summary>
        /// Returns whether the script ran to its end before the game closed. Called from a test,
        /// it runs that test again in a process of its own, and answers what the game did there.
        /// </summary>
        public static bool Play(Func<Game1, IEnumerable<int>> steps, [CallerMemberName] string test = null)
        {
            if (!inOwnProcess)
            {
                ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(GameRun).Assembly.Location + "\" " + test);
                start.RedirectStandardOutput = true;
                start.RedirectStandardError = true;
                Process own = Process.Start(start);
                System.Threading.Tasks.Task<string> errors = own.StandardError.ReadToEndAsync();
                string output = own.StandardOutput.ReadToEnd();
                own.WaitForExit();
                Printed = output;
                if (own.ExitCode != 0)
                {
                    throw new XunitException(test + " failed in its own process:\n" + errors.Result + output);
                }
                return output.Contains("The script ran to its end");
            }

            bool finished;
            StringWriter printed = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(printed);
            using (Game1 game = new Game1())
            {
                GameRun run = new GameRun(game, steps);
                game.Components.Add(run);
                try
                {
                    game.Run();
                }
                finally
                {
                    Console.SetOut(console);
                    Printed = printed.ToString();
                    Console.Write(Printed);
                }
                if (run.failure != null)
                {
                    ExceptionDispatchInfo.Capture(run.failure).Throw();
                }
                finished = run.finished;
            }
            if (finished)
            {
                Console.WriteLine("The script ran to its end");
            }
            return finished;
        }

        //Called at the end of each Game1.Update: a step runs on the update its wait ends
        public override void Update(GameTime gameTime)
        {
            if ((xdotool != null && !xdotool.HasExited) || (!started && !Game.IsActive))
            {
                //The game runs on while xdotool works, and until its window is active
            }
            else if (!drawn)
            {
                //A frame counts once the one before it was drawn
            }
            else if (wait > 1)
            {
                wait--;
                drawn = false;
            }
            else
            {
                started = true;
                drawn = false;
                try
                {
                    finished = !script.MoveNext();
                    wait = finished ? 0 : script.Current;
                }
                catch (Exception e)
                {
                    //A failed step ends the game the way it ends itself
                    failure = e;
                }
                if (finished || failure != null)
                {
                    Game.Exit();
                }
            }
        }

        //Called at the end of each Game1.Draw
        public override void Draw(GameTime gameTime)
        {
            drawn = true;
        }

        /// <summary>
        /// Starts xdotool after the one before; the script's next wait begins once it is done.
        /// </summary>
        public static void Xdo(string commands)
        {
            if (xdotool != null)
            {
                xdotool.WaitForExit();
            }
            xdotool = Process.Start("xdotool", commands);
        }

        /// <summary>
        /// Focuses the game's window and puts the mouse at x, y inside it.
        /// </summary>
        public static void Move(int x, int y)
        {
            Xdo("search --sync --onlyvisible --name \"Sketch Adventures\" windowfocus --sync %1 mousemove --window %1 " + x + " " + y);
        }

        /// <summary>
        /// Holds a key (or "mouse" for the left button) for 0.1 s while the game runs on.
        /// </summary>
        public static int Press(string key)
        {
            if (key == "mouse")
            {
                Xdo("mousedown 1 sleep 0.1 mouseup 1");
            }
            else
            {
                Xdo("keydown " + key + " sleep 0.1 keyup " + key);
            }
            return 2;
        }

        /// <summary>
        /// Skips the title menu and its two screens: the level plays at once.
        /// </summary>
        public static void StartLevel(Game1 game)
        {
            game.Set("menu", false);
            game.Set("startGame", true);
        }
    }

    /// <summary>
    /// Reads and writes the game's own private fields and calls its private methods.
    /// </summary>
    static class Inside
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(this object owner, string name)
        {
            return (T)owner.GetType().GetField(name, All).GetValue(owner);
        }

        public static void Set(this object owner, string name, object value)
        {
            owner.GetType().GetField(name, All).SetValue(owner, value);
        }

        public static void Call(this object owner, string name)
        {
            owner.GetType().GetMethod(name, All).Invoke(owner, null);
        }
    }
}
