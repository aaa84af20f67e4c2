/*
 * A value type of ten doubles with field-by-field equality. The == operator does the comparison,
 * and both != and Equals go through it. The hash code uses only the first three fields, so equal
 * values always get equal hashes.
 */
using System;
using Microsoft.Xna.Framework;

public struct Metrics
{
    public double
        Component1,
        Component2,
        Component3,
        Component4,
        Component5,
        Component6,
        Component7,
        Component8,
        Component9,
        Component10;

    public Metrics(double _component1, double _component2, double _component3, double _component4, double _component5,
        double _component6, double _component7, double _component8, double _component9, double _component10)
    {
        Component1 = _component1;
        Component2 = _component2;
        Component3 = _component3;
        Component4 = _component4;
        Component5 = _component5;
        Component6 = _component6;
        Component7 = _component7;
        Component8 = _component8;
        Component9 = _component9;
        Component10 = _component10;
    }
    /// <summary>
    /// Compares the fields in order and returns false at the first mismatch. Double != is true for
    /// NaN, so a Metrics holding NaN is unequal even to itself.
    /// </summary>
    public static bool operator ==(Metrics subj1, Metrics subj2)
    {
        if (subj1.Component1 != subj2.Component1) return false;
        if (subj1.Component2 != subj2.Component2) return false;
        if (subj1.Component3 != subj2.Component3) return false;
        if (subj1.Component4 != subj2.Component4) return false;
        if (subj1.Component5 != subj2.Component5) return false;
        if (subj1.Component6 != subj2.Component6) return false;
        if (subj1.Component7 != subj2.Component7) return false;
        if (subj1.Component8 != subj2.Component8) return false;
        if (subj1.Component9 != subj2.Component9) return false;
        if (subj1.Component10 != subj2.Component10) return false;
        return true;
    }
    public static bool operator !=(Metrics subj1, Metrics subj2)
    {
        return !(subj1 == subj2);
    }
    public override int GetHashCode()
    {
        // XORs only Component1 to Component3, so values that differ only in later fields share a
        // hash code.
        return (Component1.GetHashCode() ^ Component2.GetHashCode() ^ Component3.GetHashCode());
    }
    public override bool Equals(Object subject)
    {
        // Returns false for null or for another boxed type before the unboxing cast, so that cast
        // cannot throw.
        if (subject == null || GetType() != subject.GetType())
        {
            return false;
        }
        Metrics subj = (Metrics)subject;
        return (this == subj);
    }
}
