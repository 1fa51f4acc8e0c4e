// Stand-in for StringOperationUtil's OptimizedStringOperation: `i` starts a fresh builder; `+` appends any value's text; it converts to string.
using System.Text;

namespace StringOperationUtil
{
    public class OptimizedStringOperation
    {
        private readonly StringBuilder builder = new StringBuilder();

        public static OptimizedStringOperation i
        {
            get { return new OptimizedStringOperation(); }
        }

        public static OptimizedStringOperation operator +(OptimizedStringOperation op, object value)
        {
            op.builder.Append(value);
            return op;
        }

        public static implicit operator string(OptimizedStringOperation op)
        {
            return op.builder.ToString();
        }

        public override string ToString()
        {
            return builder.ToString();
        }
    }
}
