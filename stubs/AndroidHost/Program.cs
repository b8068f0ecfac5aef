// Stand-in for the Android device: starts the app's launcher activity, then prints the screen and
// reads input lines (tap N, type N TEXT, pick N INDEX, toggle N, date N YYYY-MM-DD, back, say TEXT,
// quit) from standard input until it ends.
using System;
using System.IO;
using Android.App;
using Android.OS;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dataFolder = Environment.GetEnvironmentVariable("SPLITTHEBILL_DATA")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".splitthebill");
            Launcher.Launch(typeof(SplitTheBill.Android.MainActivity).Assembly, dataFolder);
            Looper.MainLooper.RunUntilQuiet();
            var screen = Print();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine($"> {line}");
                var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (!Run(screen, words))
                {
                    Console.WriteLine(words[0] == "quit" ? "" : $"? {line}");
                    if (words[0] == "quit")
                    {
                        return 0;
                    }
                    continue;
                }
                Looper.MainLooper.RunUntilQuiet();
                if (Launcher.Current?.IsFinishing == true)
                {
                    Console.WriteLine("(the app has closed)");
                    return 0;
                }
                screen = Print();
            }
            return 0;
        }

        private static bool Run(Screen screen, string[] words)
        {
            var rest = words.Length > 1 ? string.Join(' ', words, 1, words.Length - 1) : "";
            switch (words[0])
            {
                case "back":
                    Launcher.Back();
                    return true;
                case "say":
                    Launcher.Say(rest);
                    return true;
                case "tap":
                case "toggle":
                case "type":
                case "pick":
                case "date":
                    return words.Length > 1 && int.TryParse(words[1], out var number) && screen.Act(number, words.Length > 2 ? words[2] : null, words[0]);
            }
            return false;
        }

        private static Screen Print()
        {
            var screen = Screen.Read();
            Console.WriteLine(screen);
            Console.WriteLine();
            return screen;
        }
    }
}
