/*
 * Checks the rule parser built from a Scanner. Variables are listed once each, in order of first
 * appearance. Text that cannot be parsed gives exactly one error that names a position. PrintTree
 * indents each operand two spaces under its operator.
 */
using System;
using System.IO;
using Garbebex.RuleParser;
using Xunit;

namespace Garbebex.Tests.Business
{
    public class RuleParserTests
    {
        private static ParseTree Parse(string text)
        {
            return new Parser(new Scanner()).Parse(text);
        }

        /// <summary>
        /// A hyphen inside "$net-income" stays part of the name, but "$A-$B" gives two variables;
        /// "count() &gt;= 0" has none and gives an empty string.
        /// </summary>
        [Theory]
        [InlineData("$A-$B * -$A div 2 mod $C ne 0", "$A $B $C")]
        [InlineData("xfi:period-start($x) eq xfi:period-end($net-income) and ($y gt 1 or $y lt -1.5)", "$x $net-income $y")]
        [InlineData("count() >= 0", "")]
        public void VariablesComeOnceInOrderOfFirstAppearance(string text, string variables)
        {
            ParseTree tree = Parse(text);

            Assert.Empty(tree.Errors);
            Assert.Equal(variables, string.Join(" ", tree.Variables));
        }

        /// <summary>
        /// Positions count from 1: "$A + * 2" fails at 6, the '*', and "abs($A - $B le 1" fails at
        /// 17, one past its 16 characters.
        /// </summary>
        [Theory]
        [InlineData(null, 1)]
        [InlineData("$A + * 2", 6)]
        [InlineData("abs($A - $B le 1", 17)]
        [InlineData("$A = $B = $C", 9)]
        [InlineData("$A # 2", 4)]
        [InlineData("$ = 1", 1)]
        [InlineData("total + 1", 7)]
        public void TextThatDoesNotParseGivesOnePositionedError(string text, int position)
        {
            ParseTree tree = Parse(text);

            ParseError error = Assert.Single(tree.Errors);
            Assert.Contains("at position " + position, error.Message);
        }

        [Fact]
        public void PrintTreeShowsPrecedence()
        {
            ParseTree tree = Parse("$A - $B * 2 le 1");
            StringWriter output = new StringWriter();
            // Console.Out is put back in finally, so a throwing PrintTree does not leave later
            // output captured.
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                tree.PrintTree();
            }
            finally
            {
                Console.SetOut(console);
            }

            // Sequence of the expected lines: le at the top, then - with $A and * under it, then
            // $B and 2 under *, so * binds tighter than - and - tighter than le.
            Assert.Equal("le|  -|    $A|    *|      $B|      2|  1|", output.ToString().Replace(Environment.NewLine, "|"));
        }
    }
}
