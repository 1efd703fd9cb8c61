/*
 * Stand-in for Unity's immediate-mode GUI (the subset the level editor draws). Nothing is rendered:
 * each OnGUI pass records the controls it draws, and the host acts as the user through Click, Type
 * and Select; otherwise every control answers what an idle user gets.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>
        /// One drawn control: Kind is Label, Button, TextField, SelectionGrid or Box; Rect as drawn.
        /// </summary>
        public class Control
        {
            public string Kind;
            public Rect Rect;
            public string Text;
        }

        private static List<Control> m_controls = new List<Control>();
        private static List<Control> m_pass = new List<Control>();
        private static readonly List<string> m_clicks = new List<string>();
        private static readonly Dictionary<int, string> m_typed = new Dictionary<int, string>();
        private static readonly Dictionary<int, int> m_choices = new Dictionary<int, int>();
        private static int m_textFieldIndex;
        private static int m_gridIndex;

        #region Host API

        /// <summary>
        /// The controls recorded in the last finished pass.
        /// </summary>
        public static List<Control> Controls
        {
            get { return m_controls; }
        }

        /// <summary>
        /// The next Button drawn with this text returns true once.
        /// </summary>
        public static void Click(string text)
        {
            m_clicks.Add(text);
        }

        /// <summary>
        /// The TextField drawn at this index of a pass returns this text once, from the next pass on.
        /// </summary>
        public static void Type(int textFieldIndex, string text)
        {
            m_typed[textFieldIndex] = text;
        }

        /// <summary>
        /// The SelectionGrid drawn at this index of a pass returns this choice once.
        /// </summary>
        public static void Select(int gridIndex, int choice)
        {
            m_choices[gridIndex] = choice;
        }

        /// <summary>
        /// For the engine: called before the OnGUI calls of a frame.
        /// </summary>
        internal static void BeginPass()
        {
            m_pass = new List<Control>();
            m_textFieldIndex = 0;
            m_gridIndex = 0;
        }

        /// <summary>
        /// For the engine: called after the OnGUI calls of a frame; the pass becomes Controls.
        /// </summary>
        internal static void EndPass()
        {
            m_controls = m_pass;
        }

        /// <summary>
        /// For Engine.Reset: forgets the recorded controls and the host's pending actions.
        /// </summary>
        internal static void Reset()
        {
            BeginPass();
            EndPass();
            m_clicks.Clear();
            m_typed.Clear();
            m_choices.Clear();
        }

        #endregion

        #region Controls

        public static void Label(Rect position, string text)
        {
            Record("Label", position, text);
        }

        public static void Box(Rect position, string text)
        {
            Record("Box", position, text);
        }

        public static bool Button(Rect position, string text)
        {
            Record("Button", position, text);
            return m_clicks.Remove(text);
        }

        public static string TextField(Rect position, string text)
        {
            string typed;
            if (m_typed.TryGetValue(m_textFieldIndex, out typed))
            {
                m_typed.Remove(m_textFieldIndex);
                text = typed;
            }
            m_textFieldIndex++;
            Record("TextField", position, text);
            return text;
        }

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
        {
            int choice;
            if (m_choices.TryGetValue(m_gridIndex, out choice))
            {
                m_choices.Remove(m_gridIndex);
                selected = choice;
            }
            m_gridIndex++;
            Record("SelectionGrid", position, string.Join("|", texts));
            return selected;
        }

        public static void BeginGroup(Rect position)
        {
        }

        public static void EndGroup()
        {
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        #endregion

        private static void Record(string kind, Rect position, string text)
        {
            m_pass.Add(new Control { Kind = kind, Rect = position, Text = text });
        }
    }
}
