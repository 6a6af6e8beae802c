// Small working replacement for the pieces of the Boo runtime (Boo.Lang) that the decompiled
// scripts call: the generator base classes the UnityScript compiler lays coroutines out on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
    /// <summary>A sequence whose enumerator is a hand-written state machine.</summary>
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A state machine: MoveNext switches on _state and returns through Yield.</summary>
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected int _state;
        protected T _current;

        public T Current => _current;
        object IEnumerator.Current => _current;
        public abstract bool MoveNext();
        public void Reset() => throw new NotSupportedException();
        public void Dispose() { }

        /// <summary>Stores the next state and the value to hand out; the step goes on.</summary>
        protected bool Yield(int state, T value)
        {
            _state = state;
            _current = value;
            return true;
        }

        protected bool YieldDefault(int state) => Yield(state, default(T));
    }
}
