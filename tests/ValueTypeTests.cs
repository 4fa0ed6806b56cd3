/*
 * Checks with xUnit that kinded values, named bindings and node pairs turn into tuples, print as
 * parenthesised pairs and deconstruct, and that bindings compare by both name and value.
 */
using System.Collections.Generic;
using Circuits.Shared.Api;
using Xunit;

public class ValueTypeTests
{
    [Fact]
    public void KindedValueHoldsTypeAndSide()
    {
        var value = KindedValueExtensions.Create("Int", IOKind.Output);
        var (type, kind) = value;

        Assert.Equal(("Int", IOKind.Output), value.ToTuple());
        Assert.Equal(("Int", IOKind.Output), (type, kind));
        Assert.Equal("(Int, Output)", value.ToString());
    }

    [Fact]
    public void BindingsCompareByNameAndValue()
    {
        var binding = NamedBindingExtensions.Create("x", "Int");
        var set = new HashSet<NamedBinding<string>>
        {
            binding,
            NamedBindingExtensions.Create("x", "Int"),
            NamedBindingExtensions.Create("y", "Int"),
            NamedBindingExtensions.Create("x", "Bool"),
        };

        // Four entries leave three: only the second repeats the first, while a new name or a new
        // value stays distinct.
        Assert.Equal(3, set.Count);
        Assert.True(((IBinding<NamedBinding<string>>)binding).IsSameBinding(NamedBindingExtensions.Create("x", "Int")));
        // Equals must give false, not throw, for another type or for null.
        Assert.False(binding.Equals((object)"x"));
        Assert.False(binding.Equals(null));
        Assert.Equal(("x", "Int"), binding.ToTuple());
        Assert.Equal("(x, Int)", binding.ToString());
        // Hashing a default binding has no assertion, so only an exception fails it.
        default(NamedBinding<string>).GetHashCode();
    }

    [Fact]
    public void EdgesDeconstructIntoTheirNodes()
    {
        var edges = new[]
        {
            NodePairExtensions.Create(new NodeKey<string>("a"), new NodeKey<string>("b")),
            NodePairExtensions.Create(new NodeKey<string>("b"), new NodeKey<string>("c")),
        };
        var walked = new List<string>();
        foreach (var (left, right) in edges)
        {
            walked.Add(left + ">" + right);
        }

        Assert.Equal(new[] { "a>b", "b>c" }, walked);
        // NodeKey overrides no Equals, so this compares by default struct field equality.
        Assert.Equal((new NodeKey<string>("a"), new NodeKey<string>("b")), edges[0].ToTuple());
        Assert.Equal("(a, b)", edges[0].ToString());
    }
}
