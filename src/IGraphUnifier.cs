/*
 * Defines small immutable value pairs and the contract a graph unifier must implement. KindedValue
 * pairs a value with an IOKind. NamedBinding pairs a string name with a value and compares by both
 * parts. NodePair holds two NodeKey values. Each pair has a static Create helper and a ToTuple
 * extension, and KindedValue and NamedBinding format through that tuple in ToString. IGraphUnifier
 * declares graph navigation over nodes, inputs, outputs and edges, plus term operations and a
 * unification object that is created, given terms and constraints, and then asked for
 * substitutions; every member takes a TRoot as its first argument.
 */
using System;
using System.Collections.Generic;
using Circuits.Shared.Api;
using Il2CppDummyDll;

/// <summary>
/// Readonly, so passing it by in, as MergeValues and the extensions do, needs no defensive copy
/// when members are read.
/// </summary>
[Token(Token = "0x200000D")]
public readonly struct KindedValue<TType>
{
    [Token(Token = "0x400001B")]
    [FieldOffset(Offset = "0x0")]
    public readonly TType Value;

    [Token(Token = "0x400001C")]
    [FieldOffset(Offset = "0x0")]
    public readonly IOKind Kind;

    /// <summary>
    /// Internal, so code outside this assembly builds instances through
    /// KindedValueExtensions.Create.
    /// </summary>
    [Token(Token = "0x6000058")]
    [Address(RVA = "0x89B7C6E802CD6D9", Offset = "0x0", VA = "0x89B7C70002CD6D9")]
    internal KindedValue(TType type, IOKind kind)
    {
        Value = type;
        Kind = kind;
    }

    [Token(Token = "0x6000059")]
    [Address(RVA = "0x2CD7B9802CD7A0", Offset = "0x0", VA = "0x2CD7BB002CD7A0", Slot = "3")]
    public override string ToString()
    {
        // Prints the tuple's text, so a value 5 with kind K prints as (5, K).
        return this.ToTuple().ToString();
    }
}

[Token(Token = "0x200000E")]
public static class KindedValueExtensions
{
    [Token(Token = "0x600005A")]
    [Address(RVA = "0x2CD7CE889B5D8C", Offset = "0x0", VA = "0x2CD7D0089B5D8C")]
    public static KindedValue<TType> Create<TType>(TType type, IOKind kind)
    {
        return new KindedValue<TType>(type, kind);
    }

    /// <summary>
    /// Takes the struct by in to avoid copying it, and ToString relies on it.
    /// </summary>
    [Token(Token = "0x600005B")]
    [Address(RVA = "0x89B5D82802CD81B", Offset = "0x0", VA = "0x89B5D84002CD81B")]
    public static ValueTuple<TType, IOKind> ToTuple<TType>(this in KindedValue<TType> value)
    {
        return (value.Value, value.Kind);
    }

    /// <summary>
    /// Enables positional deconstruction, as in var (type, kind) = value;.
    /// </summary>
    [Token(Token = "0x600005C")]
    [Address(RVA = "0x2CD8AB802CD830", Offset = "0x0", VA = "0x2CD8AD002CD830")]
    public static void Deconstruct<TType>(this in KindedValue<TType> value, out TType type,
        out IOKind kind)
    {
        type = value.Value;
        kind = value.Kind;
    }
}

/// <summary>
/// Two bindings are equal only when both Name and Value match, and every equality path (Equals,
/// Equals(object), IsSameBinding) ends in IsEqualTo.
/// </summary>
[Token(Token = "0x200000F")]
public readonly struct NamedBinding<TType> : IEquatable<NamedBinding<TType>>, IBinding<NamedBinding<TType>>
{
    [Token(Token = "0x400001D")]
    [FieldOffset(Offset = "0x0")]
    public readonly string Name;

    [Token(Token = "0x400001E")]
    [FieldOffset(Offset = "0x0")]
    public readonly TType Value;

    [Token(Token = "0x600005D")]
    [Address(RVA = "0x2CD8AE889B5D84", Offset = "0x0", VA = "0x2CD8B0089B5D84")]
    internal NamedBinding(string name, in TType value)
    {
        Name = name;
        Value = value;
    }

    [Token(Token = "0x600005E")]
    [Address(RVA = "0x89B5D8A802CD8CB", Offset = "0x0", VA = "0x89B5D8C002CD8CB")]
    public bool IsEqualTo(in NamedBinding<TType> other)
    {
        // Name uses ordinal string equality, so "a" and "A" differ and two null names match. Value
        // uses the default comparer, which falls back to object.Equals for types without
        // IEquatable.
        return Name == other.Name && EqualityComparer<TType>.Default.Equals(Value, other.Value);
    }

    [Token(Token = "0x600005F")]
    [Address(RVA = "0x2CD8F9802CD8E0", Offset = "0x0", VA = "0x2CD8FB002CD8E0", Slot = "4")]
    public bool Equals(NamedBinding<TType> other)
    {
        return IsEqualTo(other);
    }

    [Token(Token = "0x6000060")]
    [Address(RVA = "0x2CD9BE889B5D8C", Offset = "0x0", VA = "0x2CD9C0089B5D8C", Slot = "0")]
    public override bool Equals(object other)
    {
        // Null, or a boxed binding with a different TType, fails the pattern and yields false.
        return other is NamedBinding<TType> binding && IsEqualTo(binding);
    }

    [Token(Token = "0x6000061")]
    [Address(RVA = "0x89B661A802CDA0A", Offset = "0x0", VA = "0x89B661C002CDA0A", Slot = "2")]
    public override int GetHashCode()
    {
        // Hashes the same two fields IsEqualTo compares, so equal bindings hash alike. HashCode is
        // seeded per process, so these values must not be stored across runs.
        return HashCode.Combine(Name, Value);
    }

    [Token(Token = "0x6000062")]
    [Address(RVA = "0x2CDAB8802CDA10", Offset = "0x0", VA = "0x2CDABA002CDA10", Slot = "3")]
    public override string ToString()
    {
        return this.ToTuple().ToString();
    }

    /// <summary>
    /// Explicit implementation, callable only through the IBinding interface, and it applies the
    /// same rule as Equals.
    /// </summary>
    [Token(Token = "0x6000063")]
    [Address(RVA = "0x2CDABE889C07BC", Offset = "0x0", VA = "0x2CDAC0089C07BC", Slot = "5")]
    bool IBinding<NamedBinding<TType>>.IsSameBinding(in NamedBinding<TType> other)
    {
        return IsEqualTo(other);
    }
}

[Token(Token = "0x2000010")]
public static class NamedBindingExtensions
{
    /// <summary>
    /// Public way in, since the constructor is internal.
    /// </summary>
    [Token(Token = "0x6000064")]
    [Address(RVA = "0x89B5D82802CDAF6", Offset = "0x0", VA = "0x89B5D84002CDAF6")]
    public static NamedBinding<TType> Create<TType>(string name, TType value)
    {
        return new NamedBinding<TType>(name, value);
    }

    [Token(Token = "0x6000065")]
    [Address(RVA = "0x2CDB3E802CDB00", Offset = "0x0", VA = "0x2CDB40002CDB00")]
    public static ValueTuple<string, TType> ToTuple<TType>(this in NamedBinding<TType> binding)
    {
        return (binding.Name, binding.Value);
    }
}

/// <summary>
/// Keeps its two keys in the order given, so Left and Right are not interchangeable.
/// </summary>
[Token(Token = "0x2000011")]
public readonly struct NodePair<TNode>
{
    [Token(Token = "0x400001F")]
    [FieldOffset(Offset = "0x0")]
    public readonly NodeKey<TNode> Left;

    [Token(Token = "0x4000020")]
    [FieldOffset(Offset = "0x0")]
    public readonly NodeKey<TNode> Right;

    /// <summary>
    /// Internal like the KindedValue constructor, so outside code has to go through
    /// NodePairExtensions.Create.
    /// </summary>
    internal NodePair(NodeKey<TNode> left, NodeKey<TNode> right)
    {
        Left = left;
        Right = right;
    }

    [Token(Token = "0x6000066")]
    [Address(RVA = "0x2CDB3E889B5D84", Offset = "0x0", VA = "0x2CDB40089B5D84", Slot = "3")]
    public override string ToString()
    {
        return this.ToTuple().ToString();
    }
}

[Token(Token = "0x2000012")]
public static class NodePairExtensions
{
    /// <summary>
    /// Public way in, since the constructor is internal.
    /// </summary>
    public static NodePair<TNode> Create<TNode>(NodeKey<TNode> left, NodeKey<TNode> right)
    {
        return new NodePair<TNode>(left, right);
    }

    [Token(Token = "0x6000067")]
    [Address(RVA = "0x89B5D8A802CDB5B", Offset = "0x0", VA = "0x89B5D8C002CDB5B")]
    public static ValueTuple<NodeKey<TNode>, NodeKey<TNode>> ToTuple<TNode>(
        this in NodePair<TNode> pair)
    {
        return (pair.Left, pair.Right);
    }

    /// <summary>
    /// Lets callers split a pair, as in var (left, right) = pair;, for example on items from
    /// GetEdges.
    /// </summary>
    [Token(Token = "0x6000068")]
    [Address(RVA = "0x2CDBA8802CDB60", Offset = "0x0", VA = "0x2CDBAA002CDB60")]
    public static void Deconstruct<TNode>(this in NodePair<TNode> pair, out NodeKey<TNode> left,
        out NodeKey<TNode> right)
    {
        left = pair.Left;
        right = pair.Right;
    }
}

/// <summary>
/// The type parameters let the implementer choose input-side and output-side terms, substitutions,
/// the unification object, types, graph inputs, outputs, nodes, the graph and the root.
/// </summary>
[Token(Token = "0x2000013")]
public interface IGraphUnifier<TTerm, TOutputTerm, TOutputSubstitution, TUnification, TType, TInput, TOutput, TNode,
    TGraph, TRoot>
{
    /// <summary>
    /// Returns by ref, so callers can read and write the slot in place. The reference is only valid
    /// as long as the storage the implementer points it at lives.
    /// </summary>
    [Token(Token = "0x6000069")]
    ref TermSlot GetSlot(TRoot root);

    [Token(Token = "0x600006A")]
    TType GetRootType(TRoot root);

    /// <summary>
    /// Combines two kinded values into one, and both arguments are passed by in to avoid copying
    /// the structs.
    /// </summary>
    [Token(Token = "0x600006B")]
    KindedValue<TType> MergeValues(TRoot root, in KindedValue<TType> first,
        in KindedValue<TType> second);

    [Token(Token = "0x600006C")]
    int GetInputCount(TRoot root, TGraph graph, TNode node);

    [Token(Token = "0x600006D")]
    int GetOutputCount(TRoot root, TGraph graph, TNode node);

    [Token(Token = "0x600006E")]
    TInput GetInput(TRoot root, TGraph graph, TNode node, int index);

    [Token(Token = "0x600006F")]
    int GetEdgeCount(TRoot root, TGraph graph, TNode node);

    [Token(Token = "0x6000070")]
    TOutput GetOutput(TRoot root, TGraph graph, TNode node, int index);

    /// <summary>
    /// Yields name and type pairs for a node, compared by name and type as NamedBinding defines.
    /// </summary>
    [Token(Token = "0x6000071")]
    IEnumerable<NamedBinding<TType>> GetBindings(TRoot root, TGraph graph, TNode node);

    /// <summary>
    /// Yields node pairs for a node, each in left then right order.
    /// </summary>
    [Token(Token = "0x6000072")]
    IEnumerable<NodePair<TNode>> GetEdges(TRoot root, TGraph graph, TNode node);

    [Token(Token = "0x6000073")]
    TType GetInputType(TRoot root, TGraph graph, TInput input);

    [Token(Token = "0x6000074")]
    int GetInputIndex(TRoot root, TGraph graph, TInput input);

    /// <summary>
    /// Together with GetInputNode below, an input can reach outputs by index and report its node.
    /// </summary>
    [Token(Token = "0x6000075")]
    TOutput GetOutputFor(TRoot root, TGraph graph, TInput input, int index);

    [Token(Token = "0x6000076")]
    TNode GetInputNode(TRoot root, TGraph graph, TInput input);

    [Token(Token = "0x6000077")]
    TType GetOutputType(TRoot root, TGraph graph, TOutput output);

    [Token(Token = "0x6000078")]
    int GetOutputIndex(TRoot root, TGraph graph, TOutput output);

    /// <summary>
    /// Mirrors GetOutputFor from the output side, so a traversal can walk both ways between inputs
    /// and outputs.
    /// </summary>
    [Token(Token = "0x6000079")]
    TInput GetOutputInput(TRoot root, TGraph graph, TOutput output, int index);

    [Token(Token = "0x600007A")]
    TNode GetOutputNode(TRoot root, TGraph graph, TOutput output);

    [Token(Token = "0x600007B")]
    bool IsVariable(TRoot root, TType type);

    [Token(Token = "0x600007C")]
    TType BuildApplication(TRoot root, TType type, IEnumerable<TType> arguments);

    /// <summary>
    /// Takes four separate callbacks, and the implementer decides which of them runs for a given
    /// type.
    /// </summary>
    [Token(Token = "0x600007D")]
    void VisitTerm(TRoot root, TType type, Action<TType> firstVisitor, Action<TType> secondVisitor,
        Action<TType> thirdVisitor, Action<TType> fourthVisitor);

    [Token(Token = "0x600007E")]
    TType Dereference(TRoot root, TType type);

    [Token(Token = "0x600007F")]
    string Format(TRoot root, TType type);

    /// <summary>
    /// The object made here is passed to every member below it.
    /// </summary>
    [Token(Token = "0x6000080")]
    TUnification CreateUnification(TRoot root);

    /// <summary>
    /// Returns either an array of substitutions or a UnificationError, both wrapped in Result.
    /// </summary>
    [Token(Token = "0x6000081")]
    Result<TOutputSubstitution[], UnificationError> GetSubstitutions(TRoot root, TUnification unification);

    [Token(Token = "0x6000082")]
    TTerm GetTerm(TRoot root, TUnification unification);

    [Token(Token = "0x6000083")]
    TTerm BindVariable(TRoot root, TUnification unification, TTerm term);

    [Token(Token = "0x6000084")]
    TTerm UnifyTerms(TRoot root, TUnification unification, TTerm left, TTerm right);

    [Token(Token = "0x6000085")]
    void AddConstraint(TRoot root, TUnification unification, TTerm first, TTerm second);

    [Token(Token = "0x6000086")]
    bool HasBinding(TRoot root, TUnification unification, TOutputTerm outputTerm);

    [Token(Token = "0x6000087")]
    bool IsUnifiable(TRoot root, TUnification unification, TOutputTerm outputTerm);

    /// <summary>
    /// Converts from the output term type back to the input one; ToOutputTerm goes the other way.
    /// </summary>
    [Token(Token = "0x6000088")]
    TTerm ToInputTerm(TRoot root, TUnification unification, TOutputTerm outputTerm);

    [Token(Token = "0x6000089")]
    TOutputTerm Normalize(TRoot root, TUnification unification, TOutputTerm outputTerm);

    [Token(Token = "0x600008A")]
    TOutputTerm Simplify(TRoot root, TUnification unification, TOutputTerm outputTerm);

    /// <summary>
    /// Applies a substitution and yields an input-side term; ApplyOutputSubstitution yields an
    /// output-side term instead.
    /// </summary>
    [Token(Token = "0x600008B")]
    TTerm ApplySubstitution(TRoot root, TUnification unification, TOutputSubstitution substitution);

    [Token(Token = "0x600008C")]
    TOutputTerm ApplyOutputSubstitution(TRoot root, TUnification unification, TOutputSubstitution substitution);

    [Token(Token = "0x600008D")]
    TOutputTerm ToOutputTerm(TRoot root, TUnification unification, TTerm term);
}
