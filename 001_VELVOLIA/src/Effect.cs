/*
 * Loads a vertex shader and a fragment shader from text files, compiles and links them into an
 * OpenGL ES 2 program through P/Invoke into libGLESv2, and looks up the program's attribute and
 * uniform locations. The constructor passes the attribute locations to the GraphicsDevice. Callers
 * set World, View and Projection through properties. Apply multiplies those three into one matrix,
 * makes the program current, uploads that matrix and the world matrix as uniforms, and turns on
 * depth testing. Apply depends on the program handle and uniform locations that the constructor
 * stores.
 */
using System;
using System.Runtime.InteropServices;

namespace VELVOLIA
{
    public class Effect
    {
        /// <summary>
        /// The GLboolean parameters in these imports are declared as char, so these constants
        /// supply their 0 and 1 values.
        /// </summary>
        private const char GL_FALSE = (char)0;
        private const char GL_TRUE = (char)1;
        private const UInt32 GL_FRAGMENT_SHADER = 35632;
        private const UInt32 GL_VERTEX_SHADER = 35633;
        private const UInt32 GL_LINK_STATUS = 35714;
        private const UInt32 GL_COMPILE_STATUS = 35713;
        private const UInt32 GL_INFO_LOG_LENGTH = 35716;
        private const UInt32 GL_SHADER_SOURCE_LENGTH = 35720;
        private const UInt32 GL_SHADER_COMPILER = 36346;
        private const UInt32 GL_ARRAY_BUFFER = 34962;
        private const UInt32 GL_STATIC_DRAW = 35044;
        private const UInt32 GL_FLOAT = 5126;
        private const UInt32 GL_BYTE = 5120;
        private const UInt32 GL_UNSIGNED_BYTE = 5121;
        private const UInt32 GL_TRIANGLES = 4;
        private const UInt32 GL_TRIANGLE_STRIP = 5;
        private const UInt32 GL_LINES = 1;
        private const UInt32 GL_LINE_STRIP = 3;
        private const UInt32 GL_DEPTH_TEST = 2929;
        private const UInt32 GL_LESS = 513;

        private int NULL = 0;

        [DllImport("libGLESv2", EntryPoint = "glClear")]
        static extern void glClear(UInt32 mask);
        [DllImport("libGLESv2", EntryPoint = "glClearColor")]
        static extern void glClearColor(float red, float green, float blue, float alpha);
        [DllImport("libGLESv2", EntryPoint = "glCreateShader")]
        static extern IntPtr glCreateShader(UInt32 type);
        [DllImport("libGLESv2", EntryPoint = "glShaderSource")]
        static extern void glShaderSource(IntPtr shader, Int32 count, string[] source_string, Int32[] length);
        [DllImport("libGLESv2", EntryPoint = "glCompileShader")]
        static extern void glCompileShader(IntPtr shader);
        [DllImport("libGLESv2", EntryPoint = "glGetShaderiv")]
        static extern void glGetShaderiv(IntPtr shader, UInt32 pname, out Int32 x_params);
        [DllImport("libGLESv2", EntryPoint = "glGetShaderInfoLog")]
        static extern void glGetShaderInfoLog(IntPtr shader, Int32 bufsize, out Int32 length, byte[] infolog);
        [DllImport("libGLESv2", EntryPoint = "glDeleteShader")]
        static extern void glDeleteShader(IntPtr shader);
        [DllImport("libGLESv2", EntryPoint = "glCreateProgram")]
        static extern IntPtr glCreateProgram();
        [DllImport("libGLESv2", EntryPoint = "glAttachShader")]
        static extern void glAttachShader(IntPtr program, IntPtr shader);
        [DllImport("libGLESv2", EntryPoint = "glLinkProgram")]
        static extern void glLinkProgram(IntPtr program);
        [DllImport("libGLESv2", EntryPoint = "glGetProgramiv")]
        static extern void glGetProgramiv(IntPtr program, UInt32 pname, out Int32 x_params);
        [DllImport("libGLESv2", EntryPoint = "glDeleteProgram")]
        static extern void glDeleteProgram(IntPtr program);
        [DllImport("libGLESv2", EntryPoint = "glGetAttribLocation")]
        static extern Int32 glGetAttribLocation(IntPtr program, string name);
        [DllImport("libGLESv2", EntryPoint = "glUseProgram")]
        static extern void glUseProgram(IntPtr program);
        [DllImport("libGLESv2", EntryPoint = "glVertexAttribPointer")]
        static extern void glVertexAttribPointer (UInt32 indx, Int32 size, UInt32 type, char normalized, Int32 stride, Int32 ptr);
        [DllImport("libGLESv2", EntryPoint = "glVertexAttribPointer")]
        static extern void glVertexAttribPointer (UInt32 indx, Int32 size, UInt32 type, char normalized, Int32 stride, float[] ptr);
        [DllImport("libGLESv2", EntryPoint = "glVertexAttribPointer")]
        static extern void glVertexAttribPointer (Int32 indx, Int32 size, UInt32 type, char normalized, Int32 stride, Int32 ptr);
        [DllImport("libGLESv2", EntryPoint = "glVertexAttribPointer")]
        static extern void glVertexAttribPointer (Int32 indx, Int32 size, UInt32 type, char normalized, Int32 stride, float[] ptr);
        [DllImport("libGLESv2", EntryPoint = "glEnableVertexAttribArray")]
        static extern void glEnableVertexAttribArray(UInt32 index);
        [DllImport("libGLESv2", EntryPoint = "glDrawArrays")]
        static extern void glDrawArrays(UInt32 mode, Int32 first, Int32 count);
        [DllImport("libGLESv2", EntryPoint = "glGenBuffers")]
        static extern void glGenBuffers(Int32 n, out IntPtr buffers);
        [DllImport("libGLESv2", EntryPoint = "glBindBuffer")]
        static extern void glBindBuffer(UInt32 target, IntPtr buffer);
        [DllImport("libGLESv2", EntryPoint = "glBufferData")]
        static extern void glBufferData(UInt32 target, Int32 size, IntPtr data, UInt32 usage);
        [DllImport("libGLESv2", EntryPoint = "glDrawElements")]
        static extern void glDrawElements(UInt32 mode, Int32 count, UInt32 type, byte[] indices);
        [DllImport("libGLESv2", EntryPoint = "glGetUniformLocation")]
        static extern Int32 glGetUniformLocation(IntPtr program, string name);
        /// <summary>
        /// Takes the Matrix by reference, so the native call reads the struct's memory in place as
        /// the 4x4 float data.
        /// </summary>
        [DllImport("libGLESv2", EntryPoint = "glUniformMatrix4fv")]
        static extern void glUniformMatrix4fv(Int32 location, Int32 count, char transpose, ref Matrix value);
        [DllImport("libGLESv2", EntryPoint = "glEnable")]
        static extern void glEnable(UInt32 cap);
        [DllImport("libGLESv2", EntryPoint = "glDepthFunc")]
        static extern void glDepthFunc(UInt32 func);
        [DllImport("libGLESv2", EntryPoint = "glDisable")]
        static extern void glDisable(UInt32 cap);
        [DllImport("libGLESv2", EntryPoint = "glDisableVertexAttribArray")]
        static extern void glDisableVertexAttribArray(Int32 index);

        private bool vertexcolorenabled = false;
        public bool VertexColorEnabled
        {
            get { return vertexcolorenabled; }
            set { vertexcolorenabled = value; }
        }
        /// <summary>
        /// Apply combines these three matrices, so all of them should be set before Apply runs.
        /// </summary>
        private Matrix world;
        public Matrix World
        {
            get {
                return world;
            }
            set { world = value; }
        }
        private Matrix view;
        public Matrix View
        {
            get { return view; }
            set { view = value; }
        }
        private Matrix projection;
        public Matrix Projection
        {
            get { return projection; }
            set { projection = value; }
        }
        /// <summary>
        /// Handle of the linked program, assigned only after linking succeeds; Apply makes it
        /// current.
        /// </summary>
        private IntPtr programObject;
        /// <summary>
        /// glGetAttribLocation and glGetUniformLocation return -1 when the shader has no active
        /// variable of the given name, so any of these locations can be -1.
        /// </summary>
        private Int32 attribute_v_position;
        private Int32 attribute_v_normal;
        private Int32 attribute_v_texcoord;
        private Int32 attribute_v_color;
        private Int32 mvpLoc;
        private Int32 worldLoc;
        private Int32 viewLoc;
        private Int32 projLoc;
        private Int32 texcoordLoc;
        GraphicsDevice gd;
        public Effect(GraphicsDevice dev,string VertexShader,string PixelShader) 
        {
            Console.WriteLine("//////////////Effect Constructor//////////////////");
            gd = dev;
            string vertexShader;
            string pixelShader;
            // Each name is turned into a path relative to the working directory, so "basic" reads
            // ./basic.txt; File.ReadAllText throws if the file is missing.
            vertexShader = System.IO.File.ReadAllText("./" + VertexShader + ".txt");
            pixelShader = System.IO.File.ReadAllText("./" + PixelShader + ".txt"); 
            int status;
            IntPtr vs, fs, po;
            vs = glCreateShader(GL_VERTEX_SHADER);
            Console.WriteLine("vs =" + vs);

            glShaderSource(vs, 1, new string[] { vertexShader }, new int[] { vertexShader.Length });
            Console.WriteLine(vertexShader);

            glCompileShader(vs);
            glGetShaderiv(vs, GL_COMPILE_STATUS, out status);
            Console.WriteLine("status = " + status);
            // A compile status of 0 means compilation failed.
            if (status == 0)
            {
                Console.WriteLine("Failed to create a vertex shader.\n");
                Int32 len;
                // The log goes into a fixed 1000-byte buffer. The second call overwrites len with
                // the number of characters actually written, so the loop prints only the log text,
                // one character per line.
                glGetShaderiv(vs, GL_INFO_LOG_LENGTH, out len);
                byte[] bytes = new byte[1000];
                glGetShaderInfoLog(vs, 1000, out len, bytes);
                for(int i=0;i<len;i++)
                {
                    char b = Convert.ToChar(bytes[i]);
                    Console.WriteLine(b);
                }
                Console.WriteLine();
                Console.WriteLine("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
                // The failed shader is deleted before throwing so its GL object is not left
                // behind.
                glDeleteShader(vs);
                throw new Exception("Failed to create a vertex shader.");
            }

            fs = glCreateShader(GL_FRAGMENT_SHADER);
            Console.WriteLine("fs =" + fs);
            glShaderSource(fs, 1, new string[] { pixelShader }, new int[] { pixelShader.Length });
            glCompileShader(fs);
            glGetShaderiv(fs, GL_COMPILE_STATUS, out status);
            // By this point the vertex shader has already compiled, so this failure path deletes
            // both shaders.
            if (status == 0)
            {
                Console.WriteLine("Failed to create a fragment shader.\n");
                glDeleteShader(vs);
                glDeleteShader(fs);
                throw new Exception("Failed to create a fragment shader.");
            }

            po = glCreateProgram();
            Console.WriteLine("po =" + po);
            // A zero program handle is only logged here; the code still goes on to attach and
            // link.
            if (po == IntPtr.Zero)
            {
                Console.WriteLine("Failed to create a program.\n");
            }
            glAttachShader(po, vs);
            glAttachShader(po, fs);
            glLinkProgram(po);
            glGetProgramiv(po, GL_LINK_STATUS, out status);
            // On a link failure the program and both shaders are released before the exception is
            // thrown.
            if (status == 0)
            {
                Console.WriteLine("Failed to link program.\n");
                glDeleteProgram(po);
                glDeleteShader(vs);
                glDeleteShader(fs);
                throw new Exception("Failed to link program.");
            }
            // GL defers freeing a shader while it is still attached to a program, so the linked
            // program remains usable after these deletes.
            glDeleteShader(vs);
            glDeleteShader(fs);
            programObject = po;
            // These names must match the declarations in the shader source files, or the lookup
            // yields -1.
            attribute_v_position = glGetAttribLocation(programObject, "v_position");
            attribute_v_normal = glGetAttribLocation(programObject, "v_normal");
            // The texcoord and color attribute slots are fixed at 0 instead of being queried. The
            // "texCoord0" attribute is looked up separately into texcoordLoc.
            attribute_v_texcoord = 0;
            attribute_v_color = 0;
            // mvpLoc receives the combined matrix in Apply, and worldLoc receives World on its
            // own.
            mvpLoc = glGetUniformLocation(programObject, "mvpMatrix");
            worldLoc = glGetUniformLocation(programObject, "worldMatrix");
            texcoordLoc = glGetAttribLocation(programObject, "texCoord0");
            Console.WriteLine("attribute_v_color is " + attribute_v_color);
            Console.WriteLine("attribute_v_position is " + attribute_v_position);
            Console.WriteLine("worldLoc is " + worldLoc);
            
            // The five locations are handed over in this fixed order: position, normal, texcoord,
            // color, then texCoord0.
            gd.SetAttribValue(attribute_v_position, attribute_v_normal, attribute_v_texcoord, attribute_v_color,texcoordLoc);
        }
        public void Apply()
        {
            Console.WriteLine("Apply");
            // The matrices are copied into locals because glUniformMatrix4fv takes them by ref.
            Matrix world = World;
            // The product is formed in the order World, View, Projection.
            Matrix mvp = world * View * Projection;
            // glUniform calls write to the program that is currently in use, so the program must
            // be made current before the uploads.
            glUseProgram(programObject);

            // The transpose flag is GL_FALSE because OpenGL ES 2 accepts only false for this
            // argument.
            glUniformMatrix4fv(mvpLoc, 1, GL_FALSE, ref mvp);
            glUniformMatrix4fv(worldLoc, 1, GL_FALSE, ref world);

            // Depth testing is enabled again on every Apply. With GL_LESS, a fragment is kept only
            // when its depth is smaller than the stored value.
            glEnable(GL_DEPTH_TEST);
            glDepthFunc(GL_LESS);
        }
    }


}
