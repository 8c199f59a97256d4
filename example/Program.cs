// The start: the host's part of the app. It starts the stand-in phone with the app, launches the manifest's
// launcher activity, and hands it the commands read from standard input, one a line, printing the screen after each.
using System;
using System.IO;
using Android.Host;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Returns 2 when the data folder is missing, and 0 once standard input ends.
        /// </summary>
        public static int Main(string[] args)
        {
            var at = Array.IndexOf(args, "--data");
            // The value must follow "--data". For example, "--data /tmp/d" gives at = 0, and 1 < 2
            // passes, but "--data" as the last argument gives at + 1 == Length and fails.
            if (at < 0 || at + 1 >= args.Length)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- --data DIR");
                return 2;
            }

            // The phone gets the app's assembly, the folder that assembly was loaded from, and the
            // folder named after --data.
            var app = typeof(Quint4ConfiguratorAppNative.Droid.Setup).Assembly;
            // The using block disposes the phone when input ends or when an exception that is not
            // caught below escapes.
            using (var phone = new Phone(app, Path.GetDirectoryName(app.Location), args[at + 1]) { Output = Console.Out })
            {
                phone.Start();
                Console.Write(phone.Screen());
                string line;
                // Reads until standard input is closed (ReadLine gives null). Blank lines are
                // skipped without being echoed.
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }

                    Console.WriteLine("> " + line.Trim());
                    // Only these four exception types are printed as an error line, and the loop
                    // goes on without printing the screen. Any other exception ends the program.
                    try
                    {
                        Run(phone, line.Trim());
                        Console.Write(phone.Screen());
                    }
                    catch (Exception e) when (e is PhoneException || e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
                    {
                        Console.WriteLine("error: " + e.Message);
                    }
                }
            }

            return 0;
        }

        /// <summary>Carries out one command: screen, tap, type, select, item, menu, back, dialog, snackbar, tag, open, nfc, network.</summary>
        public static void Run(Phone phone, string command)
        {
            // Splits into at most three words, so "type name hello world" keeps "hello world"
            // together as words[2]. A command missing a word, such as "tap" alone, throws
            // IndexOutOfRangeException, which Main reports.
            var words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            switch (words[0])
            {
                case "screen":
                    break;
                case "tap":
                    phone.Tap(words[1]);
                    break;
                case "type":
                    // "type name" with no text types the empty string.
                    phone.Type(words[1], words.Length > 2 ? words[2] : string.Empty);
                    break;
                case "select":
                    phone.Select(words[1], int.Parse(words[2]));
                    break;
                case "item":
                    // Splits again without a limit because the fourth word is optional. For
                    // example, "item list 2 x" gives parts[3] = "x", and "item list 2" passes
                    // null. The three-word split would have joined "2 x" into one word.
                    var parts = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    phone.Item(parts[1], int.Parse(parts[2]), parts.Length > 3 ? parts[3] : null);
                    break;
                case "menu":
                    phone.Menu(words[1]);
                    break;
                case "back":
                    phone.Back();
                    break;
                case "dialog":
                    phone.Dialog(words[1]);
                    break;
                case "snackbar":
                    phone.Snackbar();
                    break;
                case "tag":
                    phone.Tag(words[1]);
                    break;
                case "open":
                    phone.Open(words[1]);
                    break;
                case "nfc":
                    phone.Nfc(OnOff(words[1]));
                    break;
                case "network":
                    phone.Network(OnOff(words[1]));
                    break;
                default:
                    // Main catches this and prints it as "error: unknown command ...".
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }

        private static bool OnOff(string word)
        {
            // Matches only lowercase "on" and "off". For example, "ON" throws ArgumentException.
            return word == "on" ? true : word == "off" ? false : throw new ArgumentException("on or off, not " + word);
        }
    }
}
