namespace RPController
{
    /// <summary>
    /// C ランタイムの strcpy_s をマネージドコードで置き換えたもの。
    /// </summary>
    public static unsafe class Module1
    {
        private const int EINVAL = 22;
        private const int ERANGE = 34;

        // src を終端文字ごと dest にコピーし 0 を返す。size バイトに収まらなければ
        // dest[0] を 0 にして ERANGE、null ポインタか size 0 なら EINVAL を返す。
        public static int strcpy_s(sbyte* dest, uint size, sbyte* src)
        {
            if (dest == null || size == 0) return EINVAL;
            if (src == null)
            {
                dest[0] = 0;
                return EINVAL;
            }
            for (uint i = 0; i < size; i++)
            {
                dest[i] = src[i];
                if (src[i] == 0) return 0;
            }
            dest[0] = 0;
            return ERANGE;
        }
    }
}
