/*
 * Runs the built game end to end inside a pseudo-terminal and checks its console transcript. Each
 * test types a whole session as one string. Play returns the echoed screen text and exit code, and
 * InOrder asserts that expected fragments appear in sequence after the greeting. Count checks how
 * often a prompt appeared, to prove a step was or wasn't repeated. The typed scripts follow the
 * game's prompt order: first name, secret number, tries, second name, guesses, a key after a win,
 * then the play-again answer.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace loops.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Starts the built game in a pseudo-terminal made by util-linux script, since Console.ReadKey
        /// needs a real terminal, and types all of the given input at once. Standard input stays open
        /// until the game exits. Returns what the terminal showed, with the carriage returns removed.
        /// </summary>
        static string Play(string typed, out int exitCode)
        {
            string game = Path.Combine(AppContext.BaseDirectory, "loops.dll");
            // script -q hides its own start and end messages, and -e passes the child's exit code
            // through so exitCode reflects the game. -f flushes output as it is written, -c runs
            // the quoted command, and /dev/null discards the typescript file so the session
            // appears only on standard output.
            ProcessStartInfo start = new ProcessStartInfo("script", "-qefc \"dotnet " + game + "\" /dev/null");
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;

            using (Process script = Process.Start(start))
            {
                script.StandardInput.Write(typed);
                script.StandardInput.Flush();
                // Reading starts asynchronously before the wait, so a full output pipe cannot
                // block the game while WaitForExit is waiting.
                var output = script.StandardOutput.ReadToEndAsync();
                // After two minutes the whole process tree, dotnet included, is killed. A game
                // stuck waiting for input then fails the test instead of hanging it.
                if (!script.WaitForExit(120000))
                {
                    script.Kill(true);
                }
                exitCode = script.ExitCode;
                // The pseudo-terminal ends lines with CRLF; removing the carriage returns lets the
                // expected strings use plain \n.
                return output.Result.Replace("\r", "");
            }
        }

        /// <summary>
        /// Asserts that the parts stand in the output in the given order, after the greeting. The
        /// terminal echoes the typed input once before the game starts, so the search starts there.
        /// </summary>
        static void InOrder(string output, params string[] parts)
        {
            int at = output.IndexOf("\t\tHello!", StringComparison.Ordinal);
            Assert.True(at >= 0, "no greeting\n" + output);
            foreach (string part in parts)
            {
                int found = output.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "not found in order: " + part + "\n" + output);
                // The next search starts past this match, so a repeated part must appear again
                // later in the output.
                at = found + part.Length;
            }
        }

        static int Count(string output, string part)
        {
            // Split gives one more piece than there are non-overlapping matches: "a,b,c" split on
            // "," gives three pieces, so the count is 2.
            return output.Split(part).Length - 1;
        }

        [Fact]
        public void StartAsksTheFirstNameAndShowsItAboveTheSecretNumberPrompt()
        {
            string output = Play("Ann\n5\n1\nBob\n5\nkn\nq", out int exitCode);

            InOrder(output, "Please enter the name for the first player  \nAnn\n",
                "\tAnn \n Please enter a number for the second player to guess from 0 to 10 \n5\n");
            Assert.Equal(0, exitCode);
        }

        [Fact]
        public void SecretNumberOutOfRangeIsAskedAgain()
        {
            string output = Play("Ann\nx\n11\n10\n1\nBob\n10\nkn\nq", out int exitCode);

            // Non-numeric input is reported as -1, while 11 is echoed as itself, so both routes to
            // the range message are checked.
            InOrder(output, "\nx\n-1      Is wrong input\nyou have been asked from '0 to 10' only \n",
                "\n11\n11      Is wrong input\nyou have been asked from '0 to 10' only \n",
                "\tAnn \n Please enter a number for the second player to guess from 0 to 10 \n10\n",
                "Please enter number of tries  for the second player from 1 to 3 \n1\n");
        }

        [Fact]
        public void NumberOfTriesOutOfRangeIsAskedAgainKeepingTheSecretNumber()
        {
            string output = Play("Ann\n7\nx\n4\n3\nBob\n7\nkn\nq", out int exitCode);

            // Non-numeric tries are shown as 0 here, not -1 as for the secret number.
            InOrder(output, "\nx\n0     is wrong input\nyou have been asked from '1 to 3' only \n",
                "\n4\n4     is wrong input\nyou have been asked from '1 to 3' only \n",
                "Please enter number of tries  for the second player from 1 to 3 \n3\n",
                "The time for the second player to play", "You have only 3 tries to guess");
            // A single secret-number prompt proves that bad tries did not send the game back to
            // that step.
            Assert.Equal(1, Count(output, "Please enter a number for the second player"));
        }

        [Fact]
        public void GuessingTellsBiggerOrLessAndCountsTheTriesDown()
        {
            // With 3 tries, each x only repeats the guess prompt, while 9 and 1 each cost a try (3
            // to 2 to 1), and the third counted guess, 5, wins.
            string output = Play("Ann\n5\n3\nBob\nx\n9\nx\n1\n5\nkn\nq", out int exitCode);

            InOrder(output,
                "PLEASE ENTER YOUR GUESS :\nx\nPLEASE ENTER YOUR GUESS :\n9\nthe number is wrong and bigger than first users number \nyou have : 2 tries left\n",
                "PLEASE ENTER YOUR GUESS :\nx\nPLEASE ENTER YOUR GUESS :\n1\nthe number is wrong and less than first users number \nyou have : 1 tries left\n",
                "PLEASE ENTER YOUR GUESS :\n5\n5    is the right number of  Ann : 5\n");
        }

        [Fact]
        public void RightGuessShowsTheSecondPlayersBannerAndWaitsForAKey()
        {
            string output = Play("Ann\n4\n1\nBob\n4\nkn\nq", out int exitCode);

            // The k typed for the key wait is echoed directly before the play-again prompt, with
            // no newline between them.
            InOrder(output, "PLEASE ENTER YOUR GUESS :\n4\n4    is the right number of  Ann : 4\nBob   \n\tYOU \n",
                "   w   w      w    w    w \nkDo you want to play again ? Y or N \nn\n");
            Assert.Equal(0, exitCode);
        }

        [Fact]
        public void MissWithTheLastTryLosesAndShowsTheFirstPlayersBanner()
        {
            string output = Play("Ann\n10\n2\nBob\n9\n8\nn\nq", out int exitCode);

            InOrder(output, "you have : 1 tries left\n",
                "PLEASE ENTER YOUR GUESS :\n8\nthe number is wrong and less than first users number \nYOU DIDNT GUESS !!!\nYOU LOOSE !!!\nAnn   \n\tYOU \n",
                "   w   w      w    w    w \n\nDo you want to play again ? Y or N \nn\n");
            // With 2 tries, the miss on 8 ends the round at once, so no zero-tries line is
            // printed.
            Assert.DoesNotContain("you have : 0 tries left", output);
        }

        [Fact]
        public void PlayAgainKeepsTheFirstNameAndAnyOtherAnswerEndsTheGame()
        {
            // The first round is lost with a single try, and Y starts a new round at the secret
            // number. The empty line after k answers the play-again prompt and ends the game.
            string output = Play("Ann\n0\n1\nBob\n9\nY\n6\n1\nBob\n6\nk\nq", out int exitCode);

            InOrder(output, "YOU LOOSE !!!",
                "Do you want to play again ? Y or N \nY\n\tAnn \n Please enter a number for the second player to guess from 0 to 10 \n6\n",
                "is the right number of  Ann : 6", "Do you want to play again ? Y or N \n\n", "THETHETHE THE   THE THETHETHE", "q");
            // A single first-name prompt shows that Y keeps Ann, while Bob is typed again for the
            // second round.
            Assert.Equal(1, Count(output, "Please enter the name for the first player"));
            Assert.Equal(0, exitCode);
        }
    }
}
