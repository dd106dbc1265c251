/*
 * Turns a rule text into a ParseTree. Parse has the Scanner split the text into tokens that end
 * with an End token, then walks them with one shared index: Binary climbs the precedence table
 * level by level down to Unary and Primary. Each method consumes the tokens it matches and stops
 * on the first one it cannot use, so its caller decides what comes next. Variables are collected
 * into the tree as they are met, and a fault unwinds the whole descent and leaves Root null.
 * Per-call state lives in fields, so one Parser runs one Parse at a time.
 */
using System;
using System.Collections.Generic;

namespace Garbebex.RuleParser
{
    /// <summary>
    /// Recursive descent over the value-assertion tests that rule texts hold, lowest binding first:
    /// or, and, one comparison, + -, * div / mod, unary minus, then numbers, $variables, function
    /// calls name(args, ...) and parentheses. The first fault stops the parse and becomes the only
    /// entry of Errors; Parse itself never throws.
    /// </summary>
    public class Parser
    {
        /// <summary>
        /// A level's index is its binding strength. Binary(0) handles or, Binary(4) the multiplying
        /// operators, and Binary(5) drops to Unary. Word operators are matched on Name tokens and
        /// symbols on Operator tokens.
        /// </summary>
        private static readonly string[][] levels =
        {
            new[] { "or" },
            new[] { "and" },
            new[] { "=", "!=", "<", "<=", ">", ">=", "eq", "ne", "lt", "le", "gt", "ge" },
            new[] { "+", "-" },
            new[] { "*", "div", "/", "mod" },
        };
        /// <summary>
        /// Comparisons don't chain. In "$a &lt; $b &lt; $c" the loop stops after the first '&lt;',
        /// the second climbs back to Parse, and it fails there as "an operator or the end of the
        /// text".
        /// </summary>
        private const int comparisonLevel = 2;

        private readonly Scanner scanner;
        private List<Token> tokens;
        private int index;
        private ParseTree tree;

        public Parser(Scanner scanner)
        {
            this.scanner = scanner;
        }

        public ParseTree Parse(string text)
        {
            tree = new ParseTree();
            // Null text scans as empty, so the list holds only End and Primary faults at position
            // 1.
            tokens = scanner.Scan(text ?? string.Empty);
            index = 0;
            try
            {
                tree.Root = Binary(0);
                // Binary returns at the first token it can't use, so leftovers such as a stray ')'
                // are caught here.
                if (Current.Type != TokenType.End)
                    throw Fault("an operator or the end of the text");
            }
            catch (FaultException e)
            {
                tree.Root = null;
                tree.Errors.Add(e.Error);
            }
            return tree;
        }

        private Token Current
        {
            // Never runs past the list: every step that consumes a token first requires a type
            // other than End, and End is always last.
            get { return tokens[index]; }
        }

        private ParseNode Binary(int level)
        {
            if (level == levels.Length)
                return Unary();
            ParseNode left = Binary(level + 1);
            // The loop makes each level left-associative, so "8 - 3 - 2" builds -( -(8,3), 2 ).
            while ((Current.Type == TokenType.Operator || Current.Type == TokenType.Name)
                && Array.IndexOf(levels[level], Current.Text) >= 0)
            {
                ParseNode node = new ParseNode(tokens[index++].Text);
                node.Nodes.Add(left);
                node.Nodes.Add(Binary(level + 1));
                left = node;
                if (level == comparisonLevel)
                    break;
            }
            return left;
        }

        private ParseNode Unary()
        {
            if (Current.Type == TokenType.Operator && (Current.Text == "-" || Current.Text == "+"))
            {
                ParseNode node = new ParseNode("unary " + tokens[index++].Text);
                // Recursing here lets "- -5" nest two unary nodes.
                node.Nodes.Add(Unary());
                return node;
            }
            return Primary();
        }

        private ParseNode Primary()
        {
            Token token = Current;
            switch (token.Type)
            {
                case TokenType.Number:
                    index++;
                    return new ParseNode(token.Text);
                case TokenType.Variable:
                    index++;
                    // The linear search drops repeats and keeps the order of first appearance.
                    if (!tree.Variables.Contains(token.Text))
                        tree.Variables.Add(token.Text);
                    return new ParseNode(token.Text);
                case TokenType.OpenParen:
                    index++;
                    // Parentheses add no node; the inner expression is returned as it is.
                    ParseNode inner = Binary(0);
                    Expect(TokenType.CloseParen, "')'");
                    return inner;
                case TokenType.Name:
                    index++;
                    Expect(TokenType.OpenParen, "'(' after function name '" + token.Text + "'");
                    // The "()" suffix tells a call apart from other nodes, and the arguments
                    // become its Nodes in order. "f()" gets none.
                    ParseNode call = new ParseNode(token.Text + "()");
                    if (Current.Type != TokenType.CloseParen)
                    {
                        call.Nodes.Add(Binary(0));
                        while (Current.Type == TokenType.Comma)
                        {
                            index++;
                            call.Nodes.Add(Binary(0));
                        }
                    }
                    Expect(TokenType.CloseParen, "',' or ')'");
                    return call;
                default:
                    throw Fault("a number, variable, function call or '('");
            }
        }

        private void Expect(TokenType type, string what)
        {
            if (Current.Type != type)
                throw Fault(what);
            index++;
        }

        private FaultException Fault(string expected)
        {
            Token token = Current;
            // For input "1 +" this gives "Expected a number, variable, function call or '(' but
            // found the end of the text at position 4."
            string found = token.Type == TokenType.End ? "the end of the text"
                : token.Type == TokenType.Invalid ? "the character '" + token.Text + "'"
                : "'" + token.Text + "'";
            return new FaultException(new ParseError(string.Format("Expected {0} but found {1} at position {2}.",
                expected, found, token.Position), token.Position));
        }

        private class FaultException : Exception
        {
            public ParseError Error { get; private set; }

            public FaultException(ParseError error)
            {
                Error = error;
            }
        }
    }
}
