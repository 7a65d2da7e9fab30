// Stand-in for the Q# standard operations (Microsoft.Quantum.Intrinsic, Microsoft.Quantum.Core and
// Microsoft.Quantum.Diagnostics), which no registry here serves: only those that src/SimpleCardGame.g.cs calls,
// each acting on, or reading, the state of the QuantumSimulator that created it.
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;

namespace Microsoft.Quantum.Intrinsic
{
    /// A standard operation, carried out by the simulator that created it.
    public abstract class SimulatorOperation<I, O> : Operation<I, O>
    {
        protected SimulatorOperation(IOperationFactory m) : base(m) { }

        protected QuantumSimulator Simulator => (QuantumSimulator)__Factory__;
    }

    public abstract class Unitary<T> : SimulatorOperation<T, QVoid>, IUnitary<T>
    {
        protected Unitary(IOperationFactory m) : base(m) { }

        public ICallable Controlled => new Controlled<T>(this);
    }

    /// A unitary's controlled form: applies it where every one of the given control qubits is One.
    public class Controlled<T> : SimulatorOperation<(IQArray<Qubit>, T), QVoid>, ICallable
    {
        readonly Unitary<T> unitary;

        public Controlled(Unitary<T> unitary) : base(unitary.__Factory__) => this.unitary = unitary;

        public override Func<(IQArray<Qubit>, T), QVoid> __Body__ => args =>
            Simulator.Controlled(args.Item1, () => unitary.Apply(args.Item2));

        // The generated code hands over a boxed (QArray<Qubit>, T), which does not unbox as (IQArray<Qubit>, T).
        object ICallable.Apply(object args) => Apply(((IQArray<Qubit>)((ITuple)args)[0], (T)((ITuple)args)[1]));
    }

    /// A one-qubit gate, given by its 2x2 matrix, row by row.
    public abstract class Gate : Unitary<Qubit>
    {
        readonly Complex[] matrix;

        protected Gate(IOperationFactory m, params Complex[] matrix) : base(m) => this.matrix = matrix;

        public override Func<Qubit, QVoid> __Body__ => qubit => Simulator.Apply(matrix, qubit.Id);
    }

    public class X : Gate
    {
        public X(IOperationFactory m) : base(m, 0, 1, 1, 0) { }
    }

    public class Y : Gate
    {
        public Y(IOperationFactory m) : base(m, 0, -Complex.ImaginaryOne, Complex.ImaginaryOne, 0) { }
    }

    public class Z : Gate
    {
        public Z(IOperationFactory m) : base(m, 1, 0, 0, -1) { }
    }

    public class H : Gate
    {
        public H(IOperationFactory m) : base(m, Math.Sqrt(0.5), Math.Sqrt(0.5), Math.Sqrt(0.5), -Math.Sqrt(0.5)) { }
    }

    public class I : Gate
    {
        public I(IOperationFactory m) : base(m, 1, 0, 0, 1) { }
    }

    public class SWAP : Unitary<(Qubit, Qubit)>
    {
        public SWAP(IOperationFactory m) : base(m) { }

        public override Func<(Qubit, Qubit), QVoid> __Body__ => qubits => Simulator.Swap(qubits.Item1.Id, qubits.Item2.Id);
    }

    public class M : SimulatorOperation<Qubit, Result>
    {
        public M(IOperationFactory m) : base(m) { }

        public override Func<Qubit, Result> __Body__ => qubit => Simulator.Measure(qubit.Id);
    }

    public class Reset : SimulatorOperation<Qubit, QVoid>
    {
        public Reset(IOperationFactory m) : base(m) { }

        public override Func<Qubit, QVoid> __Body__ => qubit => Simulator.Reset(qubit.Id);
    }

    public class Allocate : SimulatorOperation<long, IQArray<Qubit>>
    {
        public Allocate(IOperationFactory m) : base(m) { }

        public override Func<long, IQArray<Qubit>> __Body__ => count => Simulator.Allocate(count);
    }

    public class Release : SimulatorOperation<IQArray<Qubit>, QVoid>
    {
        public Release(IOperationFactory m) : base(m) { }

        public override Func<IQArray<Qubit>, QVoid> __Body__ => qubits => Simulator.Release(qubits);
    }
}

namespace Microsoft.Quantum.Core
{
    public class Length<T> : Function<IQArray<T>, long>
    {
        public Length(IOperationFactory m) : base(m) { }

        public override Func<IQArray<T>, long> __Body__ => array => array.Length;
    }
}

namespace Microsoft.Quantum.Diagnostics
{
    /// Prints the simulator's state; the argument only marks the place in the program.
    public class DumpMachine<T> : Function<T, QVoid>
    {
        public DumpMachine(IOperationFactory m) : base(m) { }

        public override Func<T, QVoid> __Body__ => location => ((QuantumSimulator)__Factory__).Dump();
    }
}
