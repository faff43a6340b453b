/*
 * Declares iCamara, nested inside clsInterfazFoto, listing button and load handlers with event
 * signatures alongside methods that return Image values; the outer class has only an empty
 * constructor.
 */
using System;
using System.Drawing;

namespace Puerta.clases
{
    class clsInterfazFoto
    {
        public clsInterfazFoto()
        { }

        public interface iCamara
        {
            void button2_Click(object sender, EventArgs e);
            Image PIC1();
            void button3_Click(object sender, EventArgs e);
            Image PIC2();
            void button4_Click(object sender, EventArgs e);
            Image PIC3();
            void button5_Click(object sender, EventArgs e);
            Image PIC4();
            void PR();
            Image PICPR();
            void PC();
            Image PICPC();
            void button1_Click(object sender, EventArgs e);
            void Form1_Load(object sender, EventArgs e);

        }
    }
}
