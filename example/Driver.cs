// The host's part: plays one turn of the card game on the simulator and prints the machine's state and the results.
using System;
using System.Linq;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;

namespace SimpleCardGame
{
    class Driver
    {
        /// Each argument is a turn, player 0's card, a comma, player 1's card;
        /// the last is the turn played now, the others the past turns, oldest first.
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: dotnet run --project example -- X,I C,X");
                return;
            }
            var turns = args.Select(turn => turn.Split(',')).ToArray();
            QArray<string> Past(int player) => new(turns[..^1].Select(turn => turn[player]).ToArray());
            var results = PlayAndMeasure.Run(new QuantumSimulator(), new QArray<string>(turns[^1]), Past(0), Past(1)).Result;
            Console.WriteLine($"{results[0]}, {results[1]}");
        }
    }
}
