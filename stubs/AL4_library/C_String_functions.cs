// Stand-in for the AL-IV library class {String_functions} (not part of this repository) in the programs that the
// compiler builds: only M_Like, which the runtime's AL4_system.like_str calls. Not compiled into the compiler
// itself (which has its own C_String_functions); AL4_runtime.opt copies it beside each built program.
namespace AL4_project
{
    public class C_String_functions
    {
        // S1 LIKE S2: in S2, '%' stands for any run of characters, '?' for any one character
        public static bool M_Like(string X_S1, string X_S2)
        {
            return M_like_from(X_S1, 0, X_S2, 0);
        }
        static bool M_like_from(string X_S1, int X_I, string X_S2, int X_J)
        {
            for (; X_J < X_S2.Length; X_I++, X_J++)
            {
                if (X_S2[X_J] == '%')
                {
                    for (int L_K = X_I; L_K <= X_S1.Length; L_K++)
                        if (M_like_from(X_S1, L_K, X_S2, X_J + 1)) return true;
                    return false;
                }
                if (X_I >= X_S1.Length || (X_S2[X_J] != '?' && X_S2[X_J] != X_S1[X_I])) return false;
            }
            return X_I == X_S1.Length;
        }
    }
}
