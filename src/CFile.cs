/*
 * Reads an image file into a WPF BitmapImage, skipping a fixed number of leading bytes before
 * decoding. Any error is shown in a message box instead of being thrown.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.IO;

namespace RecipleModule
{
    /// <summary>
    /// 文件读取类
    /// </summary>
    public class CFile
    {
        //目前索引为5，表示跳过.jpg文件格式，也可作为出错处理时保存的默认图像
        const int index = 5;
        /// <summary>
        /// 读取图片文件
        /// </summary>
        /// <param name="path">图片路径</param>
        /// <returns>图片的为BitmapImage形式</returns>
        public BitmapImage LoadImage(string path)
        {
            BitmapImage bmpImage = new BitmapImage();
            try
            {
                byte[] ImageByte = File.ReadAllBytes(path);  //读取图片
                // The stream starts at offset index: a 1000-byte file gives a 995-byte stream. A
                // missing file, or one shorter than index, throws before EndInit, so an
                // uninitialized BitmapImage is returned.
                MemoryStream ms = new MemoryStream(ImageByte, index, ImageByte.Length-index);  //转化为MemoryStream对象

                //将MemoryStream对象转化为BitmapImage形式
                bmpImage.BeginInit();
                bmpImage.StreamSource = ms;
                bmpImage.EndInit();                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);//报错后弹出错误提示对话框
            }
            return bmpImage;
        }

    }   // end class CFile
}
