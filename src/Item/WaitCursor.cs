/*
 * Scoped WPF cursor override. Construction pushes a cursor onto a stack shared by all instances
 * and shows it. Dispose pops the top entry and shows the one beneath, or clears the override when
 * none is left, so nested instances must be disposed in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace CysaRex.Item
{
    public class WaitCursor : IDisposable
    {
        private static Stack<Cursor> s_Stack = new Stack<Cursor>();

        public WaitCursor(Cursor changeToCursor)
        {
            s_Stack.Push(changeToCursor);

            if (Mouse.OverrideCursor != changeToCursor)
                Mouse.OverrideCursor = changeToCursor;
        }

        public void Dispose()
        {
            s_Stack.Pop();

            Cursor curs = s_Stack.Count > 0 ? s_Stack.Peek() : null;

            if (curs != Mouse.OverrideCursor)
                Mouse.OverrideCursor = curs;
        }
    }
}
