/*
 * Drives the card game's operations through the stub simulator: TranslateGate maps one card to a
 * gate type, ApplyGates plays cards on qubits, and PlayAndMeasure replays past turns, plays the
 * current one and measures. xUnit builds a new class instance, and so a new simulator, for each
 * test.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;
using Xunit;

namespace SimpleCardGame.Tests
{
    public class CardGameTests
    {
        readonly QuantumSimulator simulator = new();

        /// Plays the turns as the host does: "player 0's card,player 1's card", the last one now, the others past.
        (Result, Result) Play(params string[] turns)
        {
            var cards = turns.Select(turn => turn.Split(',')).ToArray();
            // Takes every turn but the last, and from each the given player's card, oldest first.
            QArray<string> Past(int player) => new(cards[..^1].Select(turn => turn[player]).ToArray());
            var results = PlayAndMeasure.Run(simulator, new QArray<string>(cards[^1]), Past(0), Past(1)).Result;
            return (results[0], results[1]);
        }

        [Theory]
        [InlineData("X", typeof(X))]
        [InlineData("H", typeof(H))]
        [InlineData("Y", typeof(Y))]
        [InlineData("Z", typeof(Z))]
        [InlineData("Q", typeof(I))]
        public async Task TranslateGate_GivesTheCardsGate(string card, Type gate) =>
            Assert.IsType(gate, await TranslateGate.Run(simulator, card));

        [Fact]
        public async Task ApplyGates_PlaysEachCardOnItsPlayersQubit()
        {
            // These are the simulator's first two qubits, both Zero.
            var qubits = simulator.Get<Allocate>(typeof(Allocate)).Apply(2);
            await ApplyGates.Run(simulator, qubits, new QArray<string>(new[] { "I", "X" }));
            var measure = simulator.Get<ICallable<Qubit, Result>>(typeof(M));
            Assert.Equal((Result.Zero, Result.One), (measure.Apply(qubits[0]), measure.Apply(qubits[1])));
        }

        /// <summary>
        /// H, Z, H on qubit 0 composes to X, so it measures One; replayed in another order, such as
        /// H, H, Z, it would stay Zero.
        /// </summary>
        [Fact]
        public void PlayAndMeasure_ReplaysThePastTurnsInOrderBeforeThisTurn() =>
            Assert.Equal((Result.One, Result.Zero), Play("H,I", "Z,I", "H,I"));

        /// <summary>
        /// The past X sets one player's qubit to One, so that qubit, as control, lets the other
        /// player's X flip the second qubit.
        /// </summary>
        [Theory]
        [InlineData("X,I", "C,X")]
        [InlineData("I,X", "X,C")]
        public void C_ControlsTheOtherCardsGateFromThePlayersOwnQubit(string past, string now) =>
            Assert.Equal((Result.One, Result.One), Play(past, now));

        /// <summary>
        /// The past X puts One on qubit 0, and the swap moves it to qubit 1.
        /// </summary>
        [Theory]
        [InlineData("SWAP,I")]
        [InlineData("I,SWAP")]
        public void Swap_PlayedByEitherPlayer_SwapsTheQubits(string now) =>
            Assert.Equal((Result.Zero, Result.One), Play("X,I", now));

        /// <summary>
        /// Y takes Zero to One, and Q is read as I, so player 1 stays Zero.
        /// </summary>
        [Fact]
        public void AGameWithNoPastTurns_PlaysThisTurnOnly() =>
            Assert.Equal((Result.One, Result.Zero), Play("Y,Q"));

        [Fact]
        public void DumpMachine_PrintsTheAmplitudesOfASuperposition()
        {
            var output = new StringWriter();
            Console.SetOut(output);
            var (player0, player1) = Play("H,I", "C,X");
            Assert.Equal(player0, player1);
            // H then controlled X leaves amplitude √0.5 ≈ 0.7071 on |0⟩ and |3⟩ only, so both
            // qubits agree. The last empty entry comes from the final newline.
            Assert.Equal(new[] { "|0⟩ 0.7071 + 0.0000i", "|1⟩ 0.0000 + 0.0000i", "|2⟩ 0.0000 + 0.0000i", "|3⟩ 0.7071 + 0.0000i", "" },
                output.ToString().Split(Environment.NewLine));
        }
    }
}
