internal unsafe partial class Module {
    /// <summary>
    /// Hands the arguments to main C style: argv[0] is the program's name, and every string and
    /// the array of 4-byte pointers lie in the low heap.
    /// </summary>
    public static int Main(string[] args) {
        int argc = args.Length + 1;
        sbyte** argv = (sbyte**)NewArray((uint)(argc + 1) * 4);
        int index = 0;
        do {
            byte[] text = System.Text.Encoding.UTF8.GetBytes(index == 0 ? System.Environment.GetCommandLineArgs()[0] : args[index - 1]);
            byte* copy = (byte*)NewArray((uint)text.Length + 1);
            System.Runtime.InteropServices.Marshal.Copy(text, 0, (System.IntPtr)copy, text.Length);
            copy[text.Length] = 0;
            *(int*)((byte*)argv + index * 4) = (int)copy;
            index = index + 1;
        } while (index < argc);
        *(int*)((byte*)argv + argc * 4) = 0;
        return main(argc, argv);
    }

    /// <summary>
    /// Loads the SOG file named on the command line into an octree and prints its origin, size
    /// and depth. The file starts with a 128-byte header: "SOG.Format 1.0" at 0, the origin as
    /// three floats at 15 and the cube's size as a float at 27; the octree follows.
    /// </summary>
    public static int main(int argc, sbyte** argv) {
        fixed (byte* help = "-h"u8, longHelp = "-help"u8, format = "SOG.Format 1.0"u8, mode = "rb"u8) {
            if (argc < 2 || FindString(1, argc - 1, argv, (sbyte*)help) || FindString(1, argc - 1, argv, (sbyte*)longHelp)) {
                System.Console.WriteLine("Usage: Program [-h|-help] FILE.sog");
                System.Console.WriteLine("Loads the signed octree in FILE.sog and prints its origin, size and depth.");
                return 0;
            }
            sbyte* name = (sbyte*)*(int*)((byte*)argv + 4);
            _iobuf* file = fopen(name, (sbyte*)mode);
            if (file == null) {
                System.Console.Error.WriteLine("Cannot open " + new string(name));
                return 1;
            }
            byte* header = stackalloc byte[128];
            if (fread((void*)header, 1, 128, file) != 128 || strncmp((sbyte*)header, (sbyte*)format, strlen((sbyte*)format)) != 0) {
                fclose(file);
                System.Console.Error.WriteLine(new string(name) + " is not a SOG file");
                return 1;
            }
            COcTree* tree = COcTreeConstruct((COcTree*)@new((uint)sizeof(COcTree)));
            CConstant* constant = CConstantConstruct((CConstant*)@new((uint)sizeof(CConstant)));
            COcTreeSetConstant(tree, constant);
            float size = *(float*)(header + 27);
            *(double*)((byte*)tree + 56) = size / 524288.0;
            COcTreeLoad(tree, file);
            fclose(file);
            int result = 0;
            if (*(int*)((byte*)tree + 64) == 0) {
                System.Console.Error.WriteLine(new string(name) + " holds no octree");
                result = 1;
            } else {
                System.Console.WriteLine(System.FormattableString.Invariant($"Origin: {*(float*)(header + 15)} {*(float*)(header + 19)} {*(float*)(header + 23)}"));
                System.Console.WriteLine(System.FormattableString.Invariant($"Size: {size}"));
                System.Console.WriteLine(System.FormattableString.Invariant($"Depth: {*(int*)((byte*)tree + 12)}"));
            }
            COcTreeDelete(tree, 1);
            CConstantDestroy(constant);
            delete((void*)constant);
            return result;
        }
    }
}
