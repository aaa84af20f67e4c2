/// <summary>
/// Holds one flag that can stand in for a bool or a double. Any nonzero double becomes set, and set
/// converts back to 1.0 while unset converts to 0.0. Equality compares only the flag.
/// </summary>
public struct Binding
{
    public Binding(bool value)
    {
        IsSet = value;
    }

    public Binding(double value)
    {
        // A negative value or NaN is not equal to 0.0, so it also yields a set binding.
        if (value == 0.0)
        {
            IsSet = false;
            return;
        }
        IsSet = true;
    }

    public static implicit operator double(Binding value)
    {
        return value.IsSet ? 1.0 : 0.0;
    }

    public static implicit operator bool(Binding value)
    {
        return value.IsSet;
    }

    public static implicit operator Binding(bool value)
    {
        return new Binding(value);
    }

    public static implicit operator Binding(double value)
    {
        return new Binding(value);
    }

    public static bool operator ==(Binding left, bool right)
    {
        return left.IsSet == right;
    }

    public static bool operator !=(Binding left, bool right)
    {
        return left.IsSet != right;
    }

    /// <summary>
    /// Against an int, unset equals only 0 and set equals any positive value, so a negative int
    /// never compares equal.
    /// </summary>
    public static bool operator ==(Binding left, int right)
    {
        return (!left.IsSet && right == 0) || (left.IsSet && right > 0);
    }

    public static bool operator !=(Binding left, int right)
    {
        return !((!left.IsSet && right == 0) || (left.IsSet && right > 0));
    }

    public static bool operator ==(Binding left, Binding right)
    {
        return left.IsSet == right.IsSet;
    }

    public static bool operator !=(Binding left, Binding right)
    {
        return left.IsSet != right.IsSet;
    }

    public bool IsSet;

    public override bool Equals(object obj)
    {
        // A boxed bool or double never equals a Binding here, because the runtime types must match
        // despite the implicit conversions.
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        Binding other = (Binding)obj;
        return IsSet == other.IsSet;
    }

    public override int GetHashCode()
    {
        return IsSet.GetHashCode();
    }
}
