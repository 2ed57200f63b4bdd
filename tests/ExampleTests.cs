using System.IO;
using Xunit;

namespace ExampleTests
{
    public class ExampleTests
    {
        /// <summary>
        /// A typed session on the sample levels goes through a door, a stair both ways, an edge
        /// scroll, a zone door and a warp, then restarts, asks a tile and switches the language.
        /// </summary>
        [Fact]
        public void SessionWalksThroughEveryKindOfExit()
        {
            StringWriter output = new StringWriter();
            string commands = "use 1\nuse 3\nuse 2\nuse 4\nuse 2\nuse 2\nrestart\ntile 4 10\nlanguage danish\nuse 9\nfly\nquit\nuse 1\n";

            Example.Program.Run(Path.Combine(System.AppContext.BaseDirectory, "levels"), new StringReader(commands), output);

            Assert.Equal(new[]
            {
                "You are in zone MAINPATH, floor 1, room A1.",
                "You are in zone MAINPATH, floor 1, room B1.",
                "You are in zone MAINPATH, floor 2, room B1.",
                "You are in zone MAINPATH, floor 1, room B1.",
                "You are in zone MAINPATH, floor 1, room B2.",
                "You are in zone FIRE, floor 1, room A1.",
                "You are in zone MAINPATH, floor 1, room A2.",
                "You are in zone MAINPATH, floor 1, room A2.",
                "The tile (4, 10) is Door.",
                "You are in zone MAINPATH, floor 1, room A2.",
                "Du er i zone MAINPATH, etage 1, rum A2.",
                "Der er ingen udgang nummer 9 her. Skriv \"list\" for at se dem.",
                "Kommandoer: list, use N, restart, restart quick, tile X Y, language english eller danish, quit.",
            }, output.ToString().TrimEnd().Split('\n'));
        }
    }
}
