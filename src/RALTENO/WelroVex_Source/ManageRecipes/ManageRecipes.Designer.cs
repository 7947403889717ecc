namespace WelroVex
{
    partial class ManageRecipes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.RemoveButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.AddRecipeButton = new System.Windows.Forms.Button();
            this.RemoveRecipeButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.QtyTextBox = new System.Windows.Forms.TextBox();
            this.QtyLabel = new System.Windows.Forms.Label();
            this.ProductsTreeView = new System.Windows.Forms.TreeView();
            this.RecipeTreeView = new System.Windows.Forms.TreeView();
            this.SizeLabel = new System.Windows.Forms.Label();
            this.buttonReCalcCosting = new System.Windows.Forms.Button();
            this.buttonUpdateRate = new System.Windows.Forms.Button();
            this.RecipeCostingButton = new System.Windows.Forms.Button();
            this.CostPriceTextBox = new System.Windows.Forms.TextBox();
            this.CostPriceLabel = new System.Windows.Forms.Label();
            this.CostPriceMeasurementLabel = new System.Windows.Forms.Label();
            this.ReCalcCostButton = new System.Windows.Forms.Button();
            this.CostPriceDateLabel = new System.Windows.Forms.Label();
            this.SaveCloseButton = new System.Windows.Forms.Button();
            this.ProductsSearchBox = new System.Windows.Forms.TextBox();
            this.labelSearchProducts = new System.Windows.Forms.Label();
            this.labelSearchRecipes = new System.Windows.Forms.Label();
            this.RecipesSearchBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // RemoveButton
            // 
            this.RemoveButton.Location = new System.Drawing.Point(295, 302);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(90, 25);
            this.RemoveButton.TabIndex = 5;
            this.RemoveButton.Text = "<< Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(295, 185);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(90, 25);
            this.AddButton.TabIndex = 3;
            this.AddButton.Text = "Add >>";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // AddRecipeButton
            // 
            this.AddRecipeButton.Location = new System.Drawing.Point(477, 510);
            this.AddRecipeButton.Name = "AddRecipeButton";
            this.AddRecipeButton.Size = new System.Drawing.Size(150, 25);
            this.AddRecipeButton.TabIndex = 6;
            this.AddRecipeButton.Text = "Add New Recipe Product";
            this.AddRecipeButton.UseVisualStyleBackColor = true;
            this.AddRecipeButton.Click += new System.EventHandler(this.AddRecipeButton_Click);
            // 
            // RemoveRecipeButton
            // 
            this.RemoveRecipeButton.Location = new System.Drawing.Point(633, 510);
            this.RemoveRecipeButton.Name = "RemoveRecipeButton";
            this.RemoveRecipeButton.Size = new System.Drawing.Size(149, 25);
            this.RemoveRecipeButton.TabIndex = 7;
            this.RemoveRecipeButton.Text = "Remove Recipe Product";
            this.RemoveRecipeButton.UseVisualStyleBackColor = true;
            this.RemoveRecipeButton.Click += new System.EventHandler(this.RemoveRecipeButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(702, 538);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(80, 25);
            this.CloseButton.TabIndex = 8;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // QtyTextBox
            // 
            this.QtyTextBox.Location = new System.Drawing.Point(295, 252);
            this.QtyTextBox.Name = "QtyTextBox";
            this.QtyTextBox.Size = new System.Drawing.Size(90, 20);
            this.QtyTextBox.TabIndex = 4;
            this.QtyTextBox.TextChanged += new System.EventHandler(this.QtyTextBox_TextChanged);
            // 
            // QtyLabel
            // 
            this.QtyLabel.Location = new System.Drawing.Point(290, 223);
            this.QtyLabel.Name = "QtyLabel";
            this.QtyLabel.Size = new System.Drawing.Size(100, 26);
            this.QtyLabel.TabIndex = 14;
            this.QtyLabel.Text = "Specify Quantity\r\nin Units :";
            this.QtyLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ProductsTreeView
            // 
            this.ProductsTreeView.HideSelection = false;
            this.ProductsTreeView.Location = new System.Drawing.Point(12, 34);
            this.ProductsTreeView.Name = "ProductsTreeView";
            this.ProductsTreeView.Size = new System.Drawing.Size(277, 501);
            this.ProductsTreeView.TabIndex = 15;
            this.ProductsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ProductsTreeView_AfterSelect);
            this.ProductsTreeView.DoubleClick += new System.EventHandler(this.ProductsTreeView_DoubleClick);
            // 
            // RecipeTreeView
            // 
            this.RecipeTreeView.HideSelection = false;
            this.RecipeTreeView.Location = new System.Drawing.Point(394, 34);
            this.RecipeTreeView.Name = "RecipeTreeView";
            this.RecipeTreeView.Size = new System.Drawing.Size(388, 472);
            this.RecipeTreeView.TabIndex = 2;
            this.RecipeTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.RecipeTreeView_AfterSelect);
            this.RecipeTreeView.DoubleClick += new System.EventHandler(this.RecipeTreeView_DoubleClick);
            // 
            // SizeLabel
            // 
            this.SizeLabel.Location = new System.Drawing.Point(295, 276);
            this.SizeLabel.Name = "SizeLabel";
            this.SizeLabel.Size = new System.Drawing.Size(90, 26);
            this.SizeLabel.TabIndex = 16;
            this.SizeLabel.Text = "(750ml)";
            this.SizeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonReCalcCosting
            // 
            this.buttonReCalcCosting.Location = new System.Drawing.Point(268, 34);
            this.buttonReCalcCosting.Name = "buttonReCalcCosting";
            this.buttonReCalcCosting.Size = new System.Drawing.Size(150, 25);
            this.buttonReCalcCosting.TabIndex = 17;
            this.buttonReCalcCosting.Text = "Save Recipe Costings";
            this.buttonReCalcCosting.UseVisualStyleBackColor = true;
            this.buttonReCalcCosting.Visible = false;
            this.buttonReCalcCosting.Click += new System.EventHandler(this.buttonReCalcCosting_Click);
            // 
            // buttonUpdateRate
            // 
            this.buttonUpdateRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonUpdateRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUpdateRate.Location = new System.Drawing.Point(268, 65);
            this.buttonUpdateRate.Name = "buttonUpdateRate";
            this.buttonUpdateRate.Size = new System.Drawing.Size(150, 24);
            this.buttonUpdateRate.TabIndex = 148;
            this.buttonUpdateRate.Text = "Update Master Rate";
            this.buttonUpdateRate.Visible = false;
            this.buttonUpdateRate.Click += new System.EventHandler(this.buttonReCalcCosting_Click);
            // 
            // RecipeCostingButton
            // 
            this.RecipeCostingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RecipeCostingButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RecipeCostingButton.Location = new System.Drawing.Point(12, 541);
            this.RecipeCostingButton.Name = "RecipeCostingButton";
            this.RecipeCostingButton.Size = new System.Drawing.Size(150, 24);
            this.RecipeCostingButton.TabIndex = 149;
            this.RecipeCostingButton.Text = "Set Recipe Selling Rates";
            this.RecipeCostingButton.Click += new System.EventHandler(this.RecipeCostingButton_Click);
            // 
            // CostPriceTextBox
            // 
            this.CostPriceTextBox.Location = new System.Drawing.Point(295, 386);
            this.CostPriceTextBox.Name = "CostPriceTextBox";
            this.CostPriceTextBox.Size = new System.Drawing.Size(90, 20);
            this.CostPriceTextBox.TabIndex = 150;
            this.CostPriceTextBox.Text = "0.00";
            // 
            // CostPriceLabel
            // 
            this.CostPriceLabel.Location = new System.Drawing.Point(295, 364);
            this.CostPriceLabel.Name = "CostPriceLabel";
            this.CostPriceLabel.Size = new System.Drawing.Size(90, 19);
            this.CostPriceLabel.TabIndex = 151;
            this.CostPriceLabel.Text = "Cost Price :";
            this.CostPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CostPriceMeasurementLabel
            // 
            this.CostPriceMeasurementLabel.Location = new System.Drawing.Point(293, 411);
            this.CostPriceMeasurementLabel.Name = "CostPriceMeasurementLabel";
            this.CostPriceMeasurementLabel.Size = new System.Drawing.Size(97, 37);
            this.CostPriceMeasurementLabel.TabIndex = 152;
            this.CostPriceMeasurementLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ReCalcCostButton
            // 
            this.ReCalcCostButton.Enabled = false;
            this.ReCalcCostButton.Location = new System.Drawing.Point(295, 469);
            this.ReCalcCostButton.Name = "ReCalcCostButton";
            this.ReCalcCostButton.Size = new System.Drawing.Size(90, 37);
            this.ReCalcCostButton.TabIndex = 154;
            this.ReCalcCostButton.Text = "Re-calculate Costs";
            this.ReCalcCostButton.UseVisualStyleBackColor = true;
            this.ReCalcCostButton.Click += new System.EventHandler(this.ReCalcCostButton_Click);
            // 
            // CostPriceDateLabel
            // 
            this.CostPriceDateLabel.Location = new System.Drawing.Point(295, 513);
            this.CostPriceDateLabel.Name = "CostPriceDateLabel";
            this.CostPriceDateLabel.Size = new System.Drawing.Size(141, 19);
            this.CostPriceDateLabel.TabIndex = 155;
            this.CostPriceDateLabel.Text = "* Cost price changed date";
            this.CostPriceDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SaveCloseButton
            // 
            this.SaveCloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SaveCloseButton.Location = new System.Drawing.Point(602, 538);
            this.SaveCloseButton.Name = "SaveCloseButton";
            this.SaveCloseButton.Size = new System.Drawing.Size(94, 25);
            this.SaveCloseButton.TabIndex = 156;
            this.SaveCloseButton.Text = "Save && Close";
            this.SaveCloseButton.UseVisualStyleBackColor = true;
            this.SaveCloseButton.Click += new System.EventHandler(this.SaveCloseButton_Click);
            // 
            // ProductsSearchBox
            // 
            this.ProductsSearchBox.Location = new System.Drawing.Point(168, 8);
            this.ProductsSearchBox.Name = "ProductsSearchBox";
            this.ProductsSearchBox.Size = new System.Drawing.Size(121, 20);
            this.ProductsSearchBox.TabIndex = 157;
            this.ProductsSearchBox.TextChanged += new System.EventHandler(this.SearchBox_TextChanged);
            // 
            // labelSearchProducts
            // 
            this.labelSearchProducts.AutoSize = true;
            this.labelSearchProducts.Location = new System.Drawing.Point(70, 11);
            this.labelSearchProducts.Name = "labelSearchProducts";
            this.labelSearchProducts.Size = new System.Drawing.Size(92, 13);
            this.labelSearchProducts.TabIndex = 158;
            this.labelSearchProducts.Text = "Search Products :";
            // 
            // labelSearchRecipes
            // 
            this.labelSearchRecipes.AutoSize = true;
            this.labelSearchRecipes.Location = new System.Drawing.Point(563, 11);
            this.labelSearchRecipes.Name = "labelSearchRecipes";
            this.labelSearchRecipes.Size = new System.Drawing.Size(89, 13);
            this.labelSearchRecipes.TabIndex = 160;
            this.labelSearchRecipes.Text = "Search Recipes :";
            // 
            // RecipesSearchBox
            // 
            this.RecipesSearchBox.Location = new System.Drawing.Point(661, 8);
            this.RecipesSearchBox.Name = "RecipesSearchBox";
            this.RecipesSearchBox.Size = new System.Drawing.Size(121, 20);
            this.RecipesSearchBox.TabIndex = 159;
            this.RecipesSearchBox.TextChanged += new System.EventHandler(this.RecipesSearchBox_TextChanged);
            // 
            // ManageRecipes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 571);
            this.Controls.Add(this.labelSearchRecipes);
            this.Controls.Add(this.RecipesSearchBox);
            this.Controls.Add(this.labelSearchProducts);
            this.Controls.Add(this.ProductsSearchBox);
            this.Controls.Add(this.SaveCloseButton);
            this.Controls.Add(this.CostPriceDateLabel);
            this.Controls.Add(this.ReCalcCostButton);
            this.Controls.Add(this.CostPriceMeasurementLabel);
            this.Controls.Add(this.CostPriceLabel);
            this.Controls.Add(this.CostPriceTextBox);
            this.Controls.Add(this.RecipeCostingButton);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.buttonUpdateRate);
            this.Controls.Add(this.buttonReCalcCosting);
            this.Controls.Add(this.SizeLabel);
            this.Controls.Add(this.QtyTextBox);
            this.Controls.Add(this.ProductsTreeView);
            this.Controls.Add(this.RecipeTreeView);
            this.Controls.Add(this.RemoveRecipeButton);
            this.Controls.Add(this.AddRecipeButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.QtyLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(725, 600);
            this.Name = "ManageRecipes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Recipes";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button AddRecipeButton;
        private System.Windows.Forms.Button RemoveRecipeButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.TextBox QtyTextBox;
        private System.Windows.Forms.Label QtyLabel;
        private System.Windows.Forms.TreeView ProductsTreeView;
        private System.Windows.Forms.TreeView RecipeTreeView;
        private System.Windows.Forms.Label SizeLabel;
        private System.Windows.Forms.Button buttonReCalcCosting;
        private System.Windows.Forms.Button buttonUpdateRate;
        private System.Windows.Forms.Button RecipeCostingButton;
        private System.Windows.Forms.TextBox CostPriceTextBox;
        private System.Windows.Forms.Label CostPriceLabel;
        private System.Windows.Forms.Label CostPriceMeasurementLabel;
        private System.Windows.Forms.Button ReCalcCostButton;
        private System.Windows.Forms.Label CostPriceDateLabel;
        private System.Windows.Forms.Button SaveCloseButton;
        private System.Windows.Forms.TextBox ProductsSearchBox;
        private System.Windows.Forms.Label labelSearchProducts;
        private System.Windows.Forms.Label labelSearchRecipes;
        private System.Windows.Forms.TextBox RecipesSearchBox;
    }
}
