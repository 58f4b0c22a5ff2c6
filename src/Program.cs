/*
 * A two-player console number-guessing game. The first player types a secret number from 0 to 10
 * and a count of tries from 1 to 3. The second player then guesses and gets a "bigger" or "less"
 * hint after each miss, until the guess matches or the tries run out. Main runs the whole game
 * through nested while(true) input loops and two labels: restartRound starts a new round and
 * checkGuess tests each new guess. The helper methods only print banners, pause or clear the
 * screen, and PrintDots wipes whatever was shown before it.
 */
using System;
using System.Threading;

namespace loops
{
    class Program
    {

        /// <summary>
        /// Prints the first player's name and a banner without waiting for a key, because Main asks
        /// about replaying right after it.
        /// </summary>
        static void Player1Wins(string firstPlayerName)
        {
            Console.WriteLine(firstPlayerName + "   ");
            Console.WriteLine("\tYOU ");

            Console.WriteLine();

            Console.WriteLine("w         w   w    w    w ");
            Console.WriteLine(" w       w    w    w w  w ");
            Console.WriteLine("  w  w  w     w    w  w w ");
            Console.WriteLine("   w   w      w    w    w ");
            Console.WriteLine();
        }
        /// <summary>
        /// Same banner as Player1Wins, but it ends with ReadKey, so the winning path waits for a
        /// key before the replay question is asked.
        /// </summary>
        static void Player2Wins(string secondPlayerName)
        {
            Console.WriteLine(secondPlayerName + "   ");
            Console.WriteLine("\tYOU ");

            Console.WriteLine();

            Console.WriteLine("w         w   w    w    w ");
            Console.WriteLine(" w       w    w    w w  w ");
            Console.WriteLine("  w  w  w     w    w  w w ");
            Console.WriteLine("   w   w      w    w    w ");

            Console.ReadKey();
        }
        /// <summary>
        /// Clears the screen, shows the closing banner and waits for a key. Main returns right
        /// after each call, so this is the last output of the program.
        /// </summary>
        static void TheEnd()
        {
            Console.Clear();
            Console.WriteLine("THETHETHE THE   THE THETHETHE    ENDENDEND END       END ENDEND       | ");
            Console.WriteLine("   THE    THE   THE THE          END       END END   END END   END    | ");
            Console.WriteLine("   THE    THETHETHE THETHE       ENDEND    END    ENDEND END    END   | ");
            Console.WriteLine("   THE    THE   THE THE          END       END       END END   END    | ");
            Console.WriteLine("   THE    THE   THE THETHETHE    ENDENDEND END       END ENDEND       . ");
            Console.ReadKey();
        }

        /// <summary>
        /// Redraws a growing row of dots, clearing the screen first, and takes about 3.5 seconds.
        /// The final Clear wipes whatever was printed before the call. After the second player's name
        /// prompt this removes that prompt.
        /// </summary>
        static void PrintDots()
        {
            string[] dots = { ".", "..", "...", "....", "....." };

            // Clearing before each write makes the frames replace one another, so only the current
            // row of dots is visible. Five frames at 500 ms plus the final 1000 ms give the 3.5
            // seconds.
            for (int i = 0; i < dots.Length; i++)
            {
                Console.Clear();
                Console.Write(dots[i]);
                Console.WriteLine();
                Thread.Sleep(500);
            }
            Console.WriteLine();
            Thread.Sleep(1000);
            Console.Clear();
        }

        /// <summary>
        /// The first player's name is read once and kept across every round. The second player's
        /// name, the secret number and the tries are asked again in each round.
        /// </summary>
        static void Main(string[] args)
        {
            Console.WriteLine("\t\tHello!");
            Thread.Sleep(2000);
            Console.WriteLine("\t Wellcome To Solnetix's First Game !\n\t\t\t\t 'GUESS THE NUMBER'");
            Thread.Sleep(2000);

            Console.WriteLine("\tPlease enter the name for the first player  ");
            string firstPlayerName = Console.ReadLine();

            Thread.Sleep(2000);
            // Clears the greeting and the name prompt before the first round begins.
            PrintDots();

        // This label sits before the outer loop, so a goto from the nested loops leaves them and
        // starts a fresh round that asks for a new secret number.
        restartRound:

            while (true)
            {
                Console.WriteLine("\t" + firstPlayerName + " ");

                Console.WriteLine(" Please enter a number for the second player to guess from 0 to 10 ");
                // Non-numeric text and values outside Int32 are read as -1, so they and the numbers
                // outside 0 to 10 reach the message at the end of the outer loop and are asked
                // again.
                Int32 numberToGuess = Int32.TryParse(Console.ReadLine(), out Int32 typedNumber) ? typedNumber : -1;

                // The range is inclusive at both ends. For example, 10 is accepted, but 11 or
                // unparsed text (read as -1) skip this block and reach the out-of-range message at
                // the end of the loop.
                if (numberToGuess >= 0 && numberToGuess <= 10)
                {

                    while (true)
                    {

                        Console.WriteLine("Please enter number of tries  for the second player from 1 to 3 ");
                        // Values outside 1 to 3, and non-numeric text read as 0, fall through to the
                        // messages after this if, and the inner loop asks again while keeping the
                        // accepted secret number.
                        Int32 numberOfTries = Int32.TryParse(Console.ReadLine(), out Int32 typedTries) ? typedTries : 0;

                        // The range is inclusive. For example, typing 5 skips this block and
                        // prints "5 is wrong input", and the inner loop then asks again.
                        if (numberOfTries >= 1 && numberOfTries <= 3)
                        {
                            // Removes the typed secret number from the screen before the second
                            // player is called.
                            Console.Clear();
                            Thread.Sleep(1000);

                            Console.WriteLine("The time for the second player to play ");
                            Thread.Sleep(2000);

                            Console.WriteLine("Hello  second player...\n\t\t\t Whats your name ? ");
                            string secondPlayerName = Console.ReadLine();

                            // Clears the second player's name prompt, and the name is then printed
                            // again by itself.
                            PrintDots();
                            Thread.Sleep(1000);

                            Console.WriteLine(secondPlayerName);
                            Console.WriteLine("Lets guess the " + firstPlayerName + "'s number");
                            Thread.Sleep(2000);

                            Console.WriteLine("You have only {0} tries to guess", numberOfTries);
                            Thread.Sleep(3000);

                            // Clears the tries message and the greeting, so only the guess prompt
                            // remains.
                            PrintDots();
                            Console.WriteLine("PLEASE ENTER YOUR GUESS :");
                            // A guess that is not a number is asked again without using a try.
                            Int32 guessNumber;
                            while (!Int32.TryParse(Console.ReadLine(), out guessNumber))
                            {
                                Console.WriteLine("PLEASE ENTER YOUR GUESS :");
                            }

                        // Every guess, the first one or one read after a miss, comes back here
                        // through the goto at the end of the else block. numberOfTries holds the
                        // tries still left and is at least 1 whenever control reaches this label.
                        checkGuess:

                            if (guessNumber == numberToGuess)
                            {

                                Console.WriteLine(string.Format("{0}    is the right number of  {1} : ", guessNumber, firstPlayerName) + numberToGuess);
                                Player2Wins(secondPlayerName);

                                Console.WriteLine("Do you want to play again ? Y or N ");
                                // Only "y" or "Y" starts another round. Any other answer,
                                // including an empty line, ends the game.
                                if (string.Equals(Console.ReadLine(), "y", StringComparison.OrdinalIgnoreCase))
                                {
                                    goto restartRound;
                                }
                                else
                                {
                                    TheEnd();
                                    return;
                                }
                            }
                            else
                            {

                                // Worked example with secret 4 and 2 tries. A guess of 7 lowers
                                // the tries to 1, prints "bigger" and asks again. A guess of 2
                                // then takes the less branch, the tries reach 0, and the first
                                // player wins.
                                if (guessNumber > numberToGuess && numberOfTries >= 1)
                                {
                                    // The count is lowered before it is checked, so a miss on the
                                    // last try goes straight to the loss without another prompt.
                                    numberOfTries--;
                                    Console.WriteLine("the number is wrong and bigger than first users number ");
                                    if (numberOfTries >= 1)
                                    {
                                        Console.WriteLine("you have : " + numberOfTries + " tries left");
                                        Thread.Sleep(3000);
                                        Console.Clear();
                                        Console.WriteLine("PLEASE ENTER YOUR GUESS :");
                                        // The new guess is not compared here. It is only read, and
                                        // the goto below sends it back to checkGuess.
                                        while (!Int32.TryParse(Console.ReadLine(), out guessNumber))
                                        {
                                            Console.WriteLine("PLEASE ENTER YOUR GUESS :");
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine("YOU DIDNT GUESS !!!");
                                        Console.WriteLine("YOU LOOSE !!!");
                                        // The second player has run out of tries, so the first
                                        // player's banner is shown.
                                        Player1Wins(firstPlayerName);
                                        Console.WriteLine("Do you want to play again ? Y or N ");
                                        if (string.Equals(Console.ReadLine(), "y", StringComparison.OrdinalIgnoreCase))
                                        {
                                            goto restartRound;
                                        }
                                        else
                                        {
                                            TheEnd();
                                            return;
                                        }
                                    }
                                }
                                else if (guessNumber < numberToGuess && numberOfTries >= 1)
                                {
                                    // Mirrors the "bigger" branch for a guess below the secret
                                    // number, with the same counting and the same loss handling.
                                    numberOfTries--;
                                    Console.WriteLine("the number is wrong and less than first users number ");
                                    if (numberOfTries >= 1)
                                    {
                                        Console.WriteLine("you have : " + numberOfTries + " tries left");
                                        Thread.Sleep(3000);
                                        Console.Clear();
                                        Console.WriteLine("PLEASE ENTER YOUR GUESS :");
                                        while (!Int32.TryParse(Console.ReadLine(), out guessNumber))
                                        {
                                            Console.WriteLine("PLEASE ENTER YOUR GUESS :");
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine("YOU DIDNT GUESS !!!");
                                        Console.WriteLine("YOU LOOSE !!!");
                                        Player1Wins(firstPlayerName);
                                        Console.WriteLine("Do you want to play again ? Y or N ");
                                        if (string.Equals(Console.ReadLine(), "y", StringComparison.OrdinalIgnoreCase))
                                        {
                                            goto restartRound;
                                        }
                                        else
                                        {
                                            TheEnd();
                                            return;
                                        }
                                    }
                                }
                                // Every miss that still has tries left ends here. The branches
                                // that lose return or restart before reaching this line.
                                goto checkGuess;

                            }

                        }
                        // Prints the parsed value, so non-numeric text shows as 0. The inner loop
                        // then repeats and keeps the accepted secret number.
                        Console.WriteLine(numberOfTries + "     is wrong input");
                        Console.WriteLine("you have been asked from '1 to 3' only ");
                        Console.WriteLine("the number of times is out of range");
                    }
                }
                // Non-numeric input shows as -1 here. The outer loop then repeats, printing the
                // first player's name again before the new prompt.
                Console.WriteLine(numberToGuess + "      Is wrong input");
                Console.WriteLine("you have been asked from '0 to 10' only ");
                Console.WriteLine("the number is out of range ");

            }
        }
    }
}
