// Stand-in for the Q# simulator (Microsoft.Quantum.Simulators), which no registry here serves: it creates the
// callables, and holds the state vector of the allocated qubits on which the standard operations act.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;

namespace Microsoft.Quantum.Simulation.Simulators
{
    public class QuantumSimulator : IOperationFactory
    {
        static readonly Complex[] PauliX = { 0, 1, 1, 0 };

        readonly Dictionary<Type, object> callables = new();
        readonly Random random = new();

        // amplitudes[i] belongs to the basis state i, in which qubit k is One where bit k of i is set.
        Complex[] amplitudes = { Complex.One };
        int allocated;
        // The qubits, as bits, that control every gate applied now.
        int controls;

        /// The one instance of the callable of that type, created and initialised on first use;
        /// an open generic type, such as Length<>, is taken with object for its type parameter.
        public T Get<T>(Type type)
        {
            if (type.IsGenericTypeDefinition) type = type.MakeGenericType(typeof(object));
            if (!callables.TryGetValue(type, out var callable))
            {
                callables[type] = callable = Activator.CreateInstance(type, this);
                type.GetMethod("__Init__").Invoke(callable, null);
            }
            return (T)callable;
        }

        public Task<O> Run<T, I, O>(I args) => Task.FromResult(Get<ICallable<I, O>>(typeof(T)).Apply(args));

        /// New qubits, in Zero.
        internal IQArray<Qubit> Allocate(long count)
        {
            var qubits = new Qubit[count];
            for (var k = 0; k < count; k++) qubits[k] = new Qubit(allocated++);
            Array.Resize(ref amplitudes, 1 << allocated);
            return new QArray<Qubit>(qubits);
        }

        /// Gives back the qubits allocated last, which are in Zero.
        internal QVoid Release(IQArray<Qubit> qubits)
        {
            allocated -= (int)qubits.Length;
            Array.Resize(ref amplitudes, 1 << allocated);
            return QVoid.Instance;
        }

        /// Applies a 2x2 matrix to the target qubit in the states where every control is One.
        internal QVoid Apply(Complex[] matrix, int target, int control = 0)
        {
            var bit = 1 << target;
            var mask = controls | control;
            for (var i = 0; i < amplitudes.Length; i++)
            {
                if ((i & bit) != 0 || (i & mask) != mask) continue;
                var (zero, one) = (amplitudes[i], amplitudes[i | bit]);
                amplitudes[i] = matrix[0] * zero + matrix[1] * one;
                amplitudes[i | bit] = matrix[2] * zero + matrix[3] * one;
            }
            return QVoid.Instance;
        }

        /// Runs apply with the given qubits added to the controls.
        internal QVoid Controlled(IQArray<Qubit> qubits, Action apply)
        {
            var outer = controls;
            for (var k = 0L; k < qubits.Length; k++) controls |= 1 << qubits[k].Id;
            apply();
            controls = outer;
            return QVoid.Instance;
        }

        internal QVoid Swap(int a, int b)
        {
            Apply(PauliX, b, 1 << a);
            Apply(PauliX, a, 1 << b);
            return Apply(PauliX, b, 1 << a);
        }

        /// One with the probability of the states where the qubit is One, then the state collapses onto the result.
        internal Result Measure(int target)
        {
            var bit = 1 << target;
            var one = Enumerable.Range(0, amplitudes.Length).Where(i => (i & bit) != 0).Sum(i => Math.Pow(amplitudes[i].Magnitude, 2));
            var result = random.NextDouble() < one ? Result.One : Result.Zero;
            var norm = Math.Sqrt(result == Result.One ? one : 1 - one);
            for (var i = 0; i < amplitudes.Length; i++)
                amplitudes[i] = ((i & bit) != 0) == (result == Result.One) ? amplitudes[i] / norm : 0;
            return result;
        }

        internal QVoid Reset(int target) => Measure(target) == Result.One ? Apply(PauliX, target) : QVoid.Instance;

        /// Prints one line per basis state: its index and its amplitude, to four places.
        internal QVoid Dump()
        {
            for (var i = 0; i < amplitudes.Length; i++)
            {
                // Adding 0 turns a rounded -0 into 0.
                var (re, im) = (Math.Round(amplitudes[i].Real, 4) + 0, Math.Round(amplitudes[i].Imaginary, 4) + 0);
                Console.WriteLine(FormattableString.Invariant($"|{i}⟩ {re:F4} {(im < 0 ? '-' : '+')} {Math.Abs(im):F4}i"));
            }
            return QVoid.Instance;
        }
    }
}
