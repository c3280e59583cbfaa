/*
 * Declares a class with a one-value nested enum, plus two void-returning callback delegates.
 */
using System;

namespace AlnoZa.AppFx
{
    public class Defs
    {
        public Defs()
        {
        }

        public enum PN { pn }
    }

    public delegate void VoidDelegate();
    public delegate void VoidStringDelegate(String value);
}
