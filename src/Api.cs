namespace Circuits.Shared.Api
{
    /// <summary>
    /// The side that a value sits on.
    /// </summary>
    public enum IOKind
    {
        Input,
        Output
    }

    public interface IBinding<TBinding>
    {
        bool IsSameBinding(in TBinding other);
    }

    /// <summary>
    /// The node that an edge names; prints as the node it holds.
    /// </summary>
    public readonly struct NodeKey<TNode>
    {
        public readonly TNode Node;

        public NodeKey(TNode node)
        {
            Node = node;
        }

        public override string ToString()
        {
            return Node?.ToString();
        }
    }

    /// <summary>
    /// The slot that IGraphUnifier.GetSlot returns by ref.
    /// </summary>
    public struct TermSlot
    {
    }

    /// <summary>
    /// Holds either a value or an error, and says which.
    /// </summary>
    public readonly struct Result<TValue, TError>
    {
        public readonly TValue Value;

        public readonly TError Error;

        public readonly bool IsSuccess;

        private Result(TValue value, TError error, bool isSuccess)
        {
            Value = value;
            Error = error;
            IsSuccess = isSuccess;
        }

        public static implicit operator Result<TValue, TError>(TValue value)
        {
            return new Result<TValue, TError>(value, default, true);
        }

        public static implicit operator Result<TValue, TError>(TError error)
        {
            return new Result<TValue, TError>(default, error, false);
        }
    }

    /// <summary>
    /// Says what failed to unify.
    /// </summary>
    public sealed class UnificationError
    {
        public string Message { get; }

        public UnificationError(string message)
        {
            Message = message;
        }
    }
}
