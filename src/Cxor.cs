/*
 * Masks stored numbers by XOR-ing them with fixed keys. Integers are XOR-ed directly; floats have
 * their 32-bit pattern read as an unsigned integer, XOR-ed with another key and read back as a
 * float. Because XOR with the same key undoes itself, SetVal and GetVal run the same code, and
 * GetVal(SetVal(x)) returns x.
 */
using UnityEngine;
using System.IO;

public class Cxor {

    private static uint secretKey1 = 0xAAAABE32;
    private static int secretKey3 = 0x55557C65;

    /// <summary>
    /// Example: GetVal(SetVal(7)) XORs 7 with the same key twice, giving 7 again.
    /// </summary>
    public static int GetVal(int theVal) {
        return theVal ^ secretKey3;
    }

    public static int SetVal(int theVal) {
        return theVal ^ secretKey3;
    }

    public static float SetVal(float theVal) {
        // The writer and reader share one memory stream: the float's four bytes are written, read
        // back as a uint, XOR-ed, written over the same four bytes and read back as a float.
        using (MemoryStream ms = new MemoryStream()) {
            using (BinaryWriter writer = new BinaryWriter(ms)) {
                using (BinaryReader reader = new BinaryReader(ms)) {
                    writer.Write(theVal);
                    reader.BaseStream.Position = 0;
                    uint target = reader.ReadUInt32();
                    target ^= secretKey1;
                    writer.BaseStream.Position = 0;
                    writer.Write(target);
                    reader.BaseStream.Position = 0;
                    float temp = reader.ReadSingle();
                    return temp;
                }
            }
        }
    }

    public static float GetVal(float theVal) {

        using (MemoryStream ms = new MemoryStream()) {
            using (BinaryWriter writer = new BinaryWriter(ms)) {
                using (BinaryReader reader = new BinaryReader(ms)) {
                    writer.Write(theVal);
                    reader.BaseStream.Position = 0;
                    uint target = reader.ReadUInt32();
                    target ^= secretKey1;
                    writer.BaseStream.Position = 0;
                    writer.Write(target);
                    reader.BaseStream.Position = 0;
                    float temp = reader.ReadSingle();
                    return temp;
                }
            }
        }
    }
}
