namespace TALLENEX.Applications.StruWalker.Forms
{
    partial class WeldBatchUpdateForm
    {
        private System.ComponentModel.IContainer components;
    }
}
