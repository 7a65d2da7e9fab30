// Stand-in for the Q# runtime's core types (Microsoft.Quantum.Simulation.Core), which no registry here serves:
// only what src/SimpleCardGame.g.cs and the simulator call, written from those calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.Quantum.Simulation.Core
{
    public enum OperationFunctor { Body }

    /// Where the Q# source of a callable stands.
    [AttributeUsage(AttributeTargets.Class)]
    public class SourceLocationAttribute : Attribute
    {
        public SourceLocationAttribute(string file, OperationFunctor functor, int startLine, int endLine) { }
    }

    public interface IApplyData
    {
        IEnumerable<Qubit> Qubits { get; }
    }

    public interface ICallable
    {
        string Name { get; }
        string FullName { get; }
        object Apply(object args);
    }

    public interface ICallable<in I, out O>
    {
        O Apply(I args);
    }

    public interface IUnitary : ICallable
    {
        /// Takes (controls, input) and applies the operation where every control is One.
        ICallable Controlled { get; }
    }

    public interface IUnitary<in T> : IUnitary, ICallable<T, QVoid> { }

    public interface IOperationFactory
    {
        T Get<T>(Type type);
        Task<O> Run<T, I, O>(I args);
    }

    /// Imported by the generated file with `using static`; it uses none of its members.
    public static class Extensions { }

    public class Qubit
    {
        public Qubit(int id) => Id = id;

        /// The qubit's bit in the simulator's basis states.
        public int Id { get; }
    }

    public enum Result { Zero, One }

    public class QVoid : IApplyData
    {
        public static readonly QVoid Instance = new();

        IEnumerable<Qubit> IApplyData.Qubits => null;
    }

    public class QTuple<T> : IApplyData
    {
        public QTuple(T data) => Data = data;

        public T Data { get; }

        IEnumerable<Qubit> IApplyData.Qubits => null;
    }

    public interface IQArray<out T> : IApplyData
    {
        T this[long index] { get; }
        long Length { get; }
    }

    public class QArray<T> : IQArray<T>
    {
        readonly T[] items;

        public QArray(T[] items) => this.items = items;

        public T this[long index] => items[index];
        public long Length => items.Length;

        IEnumerable<Qubit> IApplyData.Qubits => items.OfType<Qubit>();
    }

    /// The integers from start to end, both included; empty when end < start.
    public class QRange : IEnumerable<long>
    {
        readonly long start, end;

        public QRange(long start, long end) => (this.start, this.end) = (start, end);

        public IEnumerator<long> GetEnumerator()
        {
            for (var i = start; i <= end; i++) yield return i;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// What the generated callables and the standard operations derive from: the factory that created
    /// the callable, its body, and the Apply that runs the body.
    public abstract class Callable<I, O> : ICallable<I, O>, ICallable, IApplyData
    {
        protected Callable(IOperationFactory m) => __Factory__ = m;

        public IOperationFactory __Factory__ { get; }
        public abstract Func<I, O> __Body__ { get; }

        /// Fetches the callables that the body calls; the factory calls it once, after the constructor.
        public virtual void __Init__() { }

        public virtual IApplyData __DataIn__(I data) => new QTuple<I>(data);
        public virtual IApplyData __DataOut__(O data) => new QTuple<O>(data);

        string ICallable.Name => GetType().Name;
        string ICallable.FullName => GetType().FullName;

        public O Apply(I args) => __Body__(args);
        object ICallable.Apply(object args) => Apply((I)args);

        IEnumerable<Qubit> IApplyData.Qubits => null;
    }

    public abstract class Function<I, O> : Callable<I, O>
    {
        protected Function(IOperationFactory m) : base(m) { }
    }

    public abstract class Operation<I, O> : Callable<I, O>
    {
        protected Operation(IOperationFactory m) : base(m) { }
    }
}
