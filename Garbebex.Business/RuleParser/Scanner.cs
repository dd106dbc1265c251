/*
 * Turns rule text into the token list that Parser reads. Scan skips whitespace, classifies one
 * token by its first character (number, name or $variable, two-character comparison, then one
 * character), records its text and 1-based start, and repeats. An End token always closes the
 * list. Characters it doesn't recognise become Invalid tokens rather than exceptions, and Parser
 * reports them.
 */
using System.Collections.Generic;

namespace Garbebex.RuleParser
{
    public enum TokenType
    {
        /// <summary>
        /// End carries the position one past the last character, and Parser words an Invalid token
        /// as "the character '…'".
        /// </summary>
        Number, Variable, Name, Operator, OpenParen, CloseParen, Comma, End, Invalid
    }

    public class Token
    {
        public TokenType Type { get; private set; }
        public string Text { get; private set; }
        /// <summary>1-based character position in the rule text.</summary>
        public int Position { get; private set; }

        public Token(TokenType type, string text, int position)
        {
            Type = type;
            Text = text;
            Position = position;
        }
    }

    /// <summary>
    /// Splits a rule text into tokens. Names follow XPath QNames: they may hold '-', '.' and ':'
    /// (xfi:period-start), so '-' belongs to a name only when a name character follows it; "$A-$B"
    /// is a subtraction, "$A-B" one variable. Keywords (and, or, div, mod, eq...) are Name tokens.
    /// </summary>
    public class Scanner
    {
        public List<Token> Scan(string text)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (true)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                int start = i;
                if (i == text.Length)
                {
                    // For "ab " this adds End at position 4.
                    tokens.Add(new Token(TokenType.End, string.Empty, i + 1));
                    return tokens;
                }
                char c = text[i];
                TokenType type;
                // ".5" starts a number. A lone '.' not followed by a digit falls through to the
                // last branch as Invalid.
                if (char.IsDigit(c) || c == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1]))
                {
                    while (i < text.Length && char.IsDigit(text[i])) i++;
                    // Only one '.' is taken, so "1.2.3" gives Number "1.2" and then Number ".3".
                    if (i < text.Length && text[i] == '.')
                        for (i++; i < text.Length && char.IsDigit(text[i]); i++) ;
                    type = TokenType.Number;
                }
                else if (IsNameStart(c) || c == '$' && i + 1 < text.Length && IsNameStart(text[i + 1]))
                {
                    type = c == '$' ? TokenType.Variable : TokenType.Name;
                    // '-' or ':' joins the name only when a name character follows it, so in "a-
                    // b" the name ends at "a" and '-' becomes an Operator.
                    for (i++; i < text.Length && (IsNameChar(text[i]) || (text[i] == '-' || text[i] == ':')
                        && i + 1 < text.Length && IsNameChar(text[i + 1])); i++) ;
                }
                else if ((c == '!' || c == '<' || c == '>') && i + 1 < text.Length && text[i + 1] == '=')
                {
                    i += 2;
                    type = TokenType.Operator;
                }
                else
                {
                    i++;
                    // '<' or '>' without '=' and a lone '=' become one-character operators here. A
                    // lone '!' is Invalid.
                    type = "+-*/=<>".IndexOf(c) >= 0 ? TokenType.Operator
                        : c == '(' ? TokenType.OpenParen
                        : c == ')' ? TokenType.CloseParen
                        : c == ',' ? TokenType.Comma
                        : TokenType.Invalid;
                }
                tokens.Add(new Token(type, text.Substring(start, i - start), start + 1));
            }
        }

        private static bool IsNameStart(char c)
        {
            return char.IsLetter(c) || c == '_';
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '.';
        }
    }
}
