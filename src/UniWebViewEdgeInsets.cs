/*
 * Holds four serializable integer edge insets and compares them by value across all four fields.
 */
using System;

[Serializable]
public class UniWebViewEdgeInsets {
    public int top;
    public int left;
    public int bottom;
    public int right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }

    /// <summary>
    /// Only the sum is hashed, so insets such as (1,0,0,0) and (0,1,0,0) share a hash. This still
    /// agrees with Equals, since equal insets always have equal sums.
    /// </summary>
    public override int GetHashCode() {
        return (top + left + bottom + right).GetHashCode ();
    }

    public override bool Equals(object obj) {
        // The types must match exactly, so a subclass instance never equals a base instance, even
        // with the same four values.
        if (obj == null || GetType () != obj.GetType ()) {
            return false;
        }
        UniWebViewEdgeInsets other = (UniWebViewEdgeInsets)obj;
        return top == other.top && left == other.left && bottom == other.bottom && right == other.right;
    }

    public static bool operator ==(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
        // Delegates to Equals on the left operand when both are non-null.
        return object.Equals (inset1, inset2);
    }

    public static bool operator !=(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
        return !object.Equals (inset1, inset2);
    }
}
