/*
 * Holds two integers, a and b, set together by the constructor and read or replaced one at a time
 * through A and B.
 */
namespace ThreadDemo
{
    public class Express
    {
        private int a;
        private int b;

        public int A
        {
            get { return a; }
            set { a = value; }
        }

        public int B
        {
            get { return b; }
            set { b = value; }
        }

        public Express(int a, int b)
        {
            this.a = a;
            this.b = b;
        }
    }
}
