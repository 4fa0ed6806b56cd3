/*
 * Prints two kinded values, a set of named bindings and a chain of node-key edges to the console,
 * showing how each type formats and deconstructs.
 */
using System;
using System.Collections.Generic;
using Circuits.Shared.Api;

Console.WriteLine(KindedValueExtensions.Create("Int", IOKind.Input));
Console.WriteLine(KindedValueExtensions.Create("Bool", IOKind.Output));

// The repeated x binding compares equal to the first, so the set keeps two entries.
var bindings = new HashSet<NamedBinding<string>>
{
    NamedBindingExtensions.Create("x", "Int"),
    NamedBindingExtensions.Create("y", "Bool"),
    NamedBindingExtensions.Create("x", "Int"),
};
Console.WriteLine("bindings: " + string.Join(", ", bindings));

var edges = new[]
{
    NodePairExtensions.Create(new NodeKey<string>("a"), new NodeKey<string>("b")),
    NodePairExtensions.Create(new NodeKey<string>("b"), new NodeKey<string>("c")),
};
foreach (var (left, right) in edges)
{
    Console.WriteLine(left + " -> " + right);
}
