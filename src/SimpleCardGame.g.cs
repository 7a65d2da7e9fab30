using Microsoft.Quantum.Core;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Simulation.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using static Microsoft.Quantum.Simulation.Core.Extensions;


#pragma warning disable 1591

namespace SimpleCardGame
{
    [SourceLocation("/Users/jdoe/Documents/scripts/quantum-game/SimpleCardGame.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 5, 23)]
    public class TranslateGate : Function<String, global::Microsoft.Quantum.Simulation.Core.IUnitary>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData
    {
        public TranslateGate(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base(m)
        {
        }

        string global::Microsoft.Quantum.Simulation.Core.ICallable.Name => "TranslateGate";
        string global::Microsoft.Quantum.Simulation.Core.ICallable.FullName => "SimpleCardGame.TranslateGate";
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit> X__ { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit> H__ { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit> Y__ { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit> Z__ { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit> I__ { get; set; }

        public override Func<String, global::Microsoft.Quantum.Simulation.Core.IUnitary> __Body__ => (__in__) =>
        {
            var gate = __in__;
            if (gate == "X")
            {
                return X__;
            }
            else if (gate == "H")
            {
                return H__;
            }
            else if (gate == "Y")
            {
                return Y__;
            }
            else if (gate == "Z")
            {
                return Z__;
            }
            else
            {
                return I__;
            }
        }

        ;
        public override void __Init__()
        {
            this.X__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            this.H__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            this.Y__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Y));
            this.Z__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Z));
            this.I__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.I));
        }

        public override IApplyData __DataIn__(String data) => new QTuple<String>(data);
        public override IApplyData __DataOut__(global::Microsoft.Quantum.Simulation.Core.IUnitary data) => new QTuple<global::Microsoft.Quantum.Simulation.Core.IUnitary>(data);
        public static System.Threading.Tasks.Task<global::Microsoft.Quantum.Simulation.Core.IUnitary> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, String gate)
        {
            return __m__.Run<TranslateGate, String, global::Microsoft.Quantum.Simulation.Core.IUnitary>(gate);
        }
    }
    ///
    /// # Summary
    /// Takes qubit regiseters and corresponding array of gates and applies each gate to each
    /// corresponding qubits; this also takes into account the possibility of two-qubit gates
    /// like CX, CZ, SWAP.
    ///
    /// # Input
    /// ## QReg
    /// Array of 2 qubits ([q0, q1]), where q0 refers to the qubit that belongs to
    /// player 0 and q1 refers to qubit that belongs to player 1
    ///
    /// ## gates
    /// Array of 2 strings corresponding to a "turn of game action", with the first string
    /// being the gate that the first player (q0) is playing in that move and the second
    /// string being the gate that the second player (q1) is playing in that move.
    ///
    /// If we wanted to only apply 1 qubit gate or we wanted to apply 2 qubit gates to 1
    /// of only the qubits in the qubit register, we fill the other index with a "doNothing"
    /// gate.
    [SourceLocation("/Users/jdoe/Documents/scripts/quantum-game/SimpleCardGame.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 23, 43)]
    public class ApplyGates : Operation<(IQArray<Qubit>,IQArray<String>), QVoid>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData
    {
        public ApplyGates(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base(m)
        {
        }

        string global::Microsoft.Quantum.Simulation.Core.ICallable.Name => "ApplyGates";
        string global::Microsoft.Quantum.Simulation.Core.ICallable.FullName => "SimpleCardGame.ApplyGates";
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<String, global::Microsoft.Quantum.Simulation.Core.IUnitary> TranslateGate__ { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<(Qubit, Qubit)> SWAP__ { get; set; }

        public override Func<(IQArray<Qubit>,IQArray<String>), QVoid> __Body__ => (__in__) =>
        {
            var (QReg, gates) = __in__;
            if (gates[0L] == "C")
            {
                var controlledGate = TranslateGate__.Apply(gates[1L]);
                ((ICallable)controlledGate.Controlled).Apply((new QArray<Qubit>(new[] {QReg[0L]}), QReg[1L]));
            }
            else if (gates[1L] == "C")
            {
                var controlledGate = TranslateGate__.Apply(gates[0L]);
                ((ICallable)controlledGate.Controlled).Apply((new QArray<Qubit>(new[] {QReg[1L]}), QReg[0L]));
            }
            else if (gates[0L] == "SWAP" || gates[1L] == "SWAP")
            {
                ((ICallable<(Qubit, Qubit), QVoid>)SWAP__).Apply((QReg[0L], QReg[1L]));
            }
            else
            {
                ((ICallable)TranslateGate__.Apply(gates[0L])).Apply(QReg[0L]);
                ((ICallable)TranslateGate__.Apply(gates[1L])).Apply(QReg[1L]);
            }

            return QVoid.Instance;
        }

        ;
        public override void __Init__()
        {
            this.TranslateGate__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<String, global::Microsoft.Quantum.Simulation.Core.IUnitary>>(typeof(SimpleCardGame.TranslateGate));
            this.SWAP__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<(Qubit, Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.SWAP));
        }

        public override IApplyData __DataIn__((IQArray<Qubit>,IQArray<String>) data) => new In(data);
        public override IApplyData __DataOut__(QVoid data) => data;
        public static System.Threading.Tasks.Task<QVoid> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, IQArray<Qubit> QReg, IQArray<String> gates)
        {
            return __m__.Run<ApplyGates, (IQArray<Qubit>,IQArray<String>), QVoid>((QReg, gates));
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        public class In : QTuple<(IQArray<Qubit>,IQArray<String>)>, IApplyData
        {
            public In((IQArray<Qubit>,IQArray<String>) data) : base(data) { }
            IEnumerable<Qubit> IApplyData.Qubits => ((IApplyData)Data.Item1)?.Qubits;
        }
    }
    [SourceLocation("/Users/jdoe/Documents/scripts/quantum-game/SimpleCardGame.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 43, -1)]
    public class PlayAndMeasure : Operation<(IQArray<String>,IQArray<String>,IQArray<String>), IQArray<Result>>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData
    {
        public PlayAndMeasure(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base(m)
        {
        }

        string global::Microsoft.Quantum.Simulation.Core.ICallable.Name => "PlayAndMeasure";
        string global::Microsoft.Quantum.Simulation.Core.ICallable.FullName => "SimpleCardGame.PlayAndMeasure";
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate__ { get; set; }
        protected Microsoft.Quantum.Intrinsic.Release Release__ { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable Length__ { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<(IQArray<Qubit>,IQArray<String>), QVoid> ApplyGates__ { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable Microsoft__Quantum__Diagnostics__DumpMachine { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, Result> M__ { get; set; }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, QVoid> Reset__ { get; set; }

        public override Func<(IQArray<String>,IQArray<String>,IQArray<String>), IQArray<Result>> __Body__ => (__in__) =>
        {
            var (gates, pastGatesQ1, pastGatesQ2) = __in__;
            var QReg = Allocate__.Apply(2L);
            bool releaseQubits = true;
            try
            {
                foreach (var idx in new QRange(0L, pastGatesQ1.Length - 1L))
                {
                    ApplyGates__.Apply((QReg, (IQArray<String>)new QArray<String>(new[] {pastGatesQ1[idx], pastGatesQ2[idx]})));
                }

                ApplyGates__.Apply((QReg, gates));
                Microsoft__Quantum__Diagnostics__DumpMachine.Apply(QVoid.Instance);
                var resQ1 = M__.Apply(QReg[0L]);
                var resQ2 = M__.Apply(QReg[1L]);
                Reset__.Apply(QReg[0L]);
                Reset__.Apply(QReg[1L]);
                return new QArray<Result>(new[] {resQ1, resQ2});

            }
            catch
            {
                releaseQubits = false;
                throw;
            }
            finally
            {
                if (releaseQubits)
                {
                    Release__.Apply(QReg);
                }
            }
        }

        ;
        public override void __Init__()
        {
            this.Allocate__ = this.__Factory__.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this.Release__ = this.__Factory__.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.Length__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable>(typeof(Microsoft.Quantum.Core.Length<>));
            this.ApplyGates__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<(IQArray<Qubit>,IQArray<String>), QVoid>>(typeof(SimpleCardGame.ApplyGates));
            this.Microsoft__Quantum__Diagnostics__DumpMachine = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
            this.M__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, Result>>(typeof(Microsoft.Quantum.Intrinsic.M));
            this.Reset__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }

        public override IApplyData __DataIn__((IQArray<String>,IQArray<String>,IQArray<String>) data) => new In(data);
        public override IApplyData __DataOut__(IQArray<Result> data) => data;
        public static System.Threading.Tasks.Task<IQArray<Result>> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, IQArray<String> gates, IQArray<String> pastGatesQ1, IQArray<String> pastGatesQ2)
        {
            return __m__.Run<PlayAndMeasure, (IQArray<String>,IQArray<String>,IQArray<String>), IQArray<Result>>((gates, pastGatesQ1, pastGatesQ2));
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        public class In : QTuple<(IQArray<String>,IQArray<String>,IQArray<String>)>, IApplyData
        {
            public In((IQArray<String>,IQArray<String>,IQArray<String>) data) : base(data) { }
            IEnumerable<Qubit> IApplyData.Qubits => null;
        }
    }
}
