using System;
using System.Collections.Generic;

namespace Garbebex.RuleParser
{
    public class ParseError
    {
        public string Message { get; private set; }
        public int Position { get; private set; }

        public ParseError(string message, int position)
        {
            Message = message;
            Position = position;
        }
    }

    /// <summary>An operator, function call or operand; its operands are its Nodes.</summary>
    public class ParseNode
    {
        public string Text { get; private set; }
        public List<ParseNode> Nodes { get; private set; }

        public ParseNode(string text)
        {
            Text = text;
            Nodes = new List<ParseNode>();
        }
    }

    public class ParseTree
    {
        /// <summary>The top node of the expression; null when nothing parsed.</summary>
        public ParseNode Root { get; set; }
        public List<ParseError> Errors { get; private set; }
        /// <summary>Each "$name" in the text once, with its '$', in order of first appearance.</summary>
        public List<string> Variables { get; private set; }

        public ParseTree()
        {
            Errors = new List<ParseError>();
            Variables = new List<string>();
        }

        /// <summary>Writes the tree to the console, one node a line, indented by depth.</summary>
        public void PrintTree()
        {
            if (Root != null)
                Print(Root, 0);
        }

        private static void Print(ParseNode node, int depth)
        {
            Console.WriteLine(new string(' ', depth * 2) + node.Text);
            foreach (ParseNode child in node.Nodes)
                Print(child, depth + 1);
        }
    }
}
