/*
 * Stores and reads products, product categories and two product-related flags in a local SQL
 * Server Compact database. Each method builds a parameterised SqlCeCommand, runs it through Dal,
 * logs any exception and returns a fallback value (0, false, null or an empty string) instead of
 * throwing. Insert and update methods first call ValidateProduct or ValidateProductCategory to
 * look up an existing id by name, and may return that id without writing anything.
 * DeleteAllProducts works outside Dal on its own connection and transaction to drop and recreate
 * both tables, while the last four methods read and set the 'ProductAdd' and 'ProductUpload' rows
 * of the Setting table.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlServerCe;
using OutlookAddIn3.Common;


namespace OutlookAddIn3.Classes
{
    public class Product
    {
        /// <summary>
        /// Returns the id of an existing product with the same name if there is one; otherwise
        /// inserts a row without a ProductId and returns the id that Dal.RunSqlReturnId reports.
        /// The caller cannot tell a found id from a new one. If the lookup finds nothing and the
        /// insert throws, productId is still 0 from ValidateProduct, so 0 means failure.
        /// </summary>
        public static long InsertProduct(string productName, long productCategoryId, decimal pricePerUnit)
        {

            long productId = ValidateProduct(productName);
            if (productId > 0)
            {
                return productId;
            }

            try
            {

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.CommandText = "Insert Into Products(ProductName,ProductCategoryId,PricePerUnit) Values(@ProductName,@ProductCategoryId,@PricePerUnit)";

                cmd.Parameters.AddWithValue("@ProductName", productName);
                cmd.Parameters.AddWithValue("@ProductCategoryId", productCategoryId);
                cmd.Parameters.AddWithValue("@PricePerUnit", pricePerUnit);
                productId = Dal.RunSqlReturnId(cmd);

            }


            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);
            }

            return productId;
        }
        /// <summary>
        /// Inserts a product with an explicit ProductId and skips the name check, so two rows may
        /// share a name. The result is whatever Dal.RunSql returns, or 0 if an exception was
        /// logged.
        /// </summary>
        public static long CreateProduct(long productId, string productName, long productCategoryId, decimal pricePerUnit, string productDescription)
        {

            int success = 0;


            try
            {

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.CommandText = "Insert Into Products(ProductId,ProductName,ProductCategoryId,PricePerUnit,ProductDescription) Values(@ProductId,@ProductName,@ProductCategoryId,@PricePerUnit,@ProductDescription)";
                cmd.Parameters.AddWithValue("@ProductId", productId);
                cmd.Parameters.AddWithValue("@ProductName", productName);
                cmd.Parameters.AddWithValue("@ProductCategoryId", productCategoryId);
                cmd.Parameters.AddWithValue("@PricePerUnit", pricePerUnit);

                // A null or empty description is stored as NULL rather than as an empty string.
                if (!string.IsNullOrEmpty(productDescription))
                {
                    cmd.Parameters.AddWithValue("@ProductDescription", productDescription);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@ProductDescription", DBNull.Value);
                }
                success = Dal.RunSql(cmd);


            }
            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);
            }

            return success;
        }



        /// <summary>
        /// Returns true only when Dal.RunSql reports a positive result, so deleting an id that has
        /// no row gives false, as does a logged exception.
        /// </summary>
        public static bool DeleteProduct(long productId)
        {


            try
            {

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.CommandText = "Delete from Products Where ProductId = @ProductId";
                cmd.Parameters.AddWithValue("@ProductId", productId);


                if (Dal.RunSql(cmd) > 0)
                {
                    return true;
                }


            }

            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);


            }


            return false;
        }



        /// <summary>
        /// The name check only blocks the update when the name belongs to another product. For
        /// example, renaming product 5 to a name held by product 7 returns 7 and writes nothing.
        /// Keeping product 5's own name finds 5, which equals productId, so the update still runs.
        /// </summary>
        public static long UpdateProduct(string productName, long productId, decimal pricePerUnit)
        {

            long productDetailId = ValidateProduct(productName);
            if (productDetailId > 0 && productDetailId != productId)
            {
                return productDetailId;
            }

            try
            {

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.CommandText = "Update Products set ProductName = @ProductName, PricePerUnit = @PricePerUnit  Where ProductId = @ProductId";

                cmd.Parameters.AddWithValue("@ProductName", productName);
                cmd.Parameters.AddWithValue("@ProductId", productId);
                cmd.Parameters.AddWithValue("@PricePerUnit", pricePerUnit);

                // On this path the caller gets the result of Dal.RunSql, not a product id.
                return Dal.RunSql(cmd);


            }

            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);
            }

            return 0;
        }




        /// <summary>
        /// Works like InsertProduct but for categories, and new categories are always written with
        /// the Active status. An existing active category with the same name is returned as is; a
        /// non-active one with that name is not matched, so a new row is inserted.
        /// </summary>
        public static long InsertProductCategory(string productCategoryName)
        {

            long productCategoryId = ValidateProductCategory(productCategoryName);
            if (productCategoryId > 0)
            {
                return productCategoryId;
            }

            try
            {

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.CommandText = "Insert Into ProductCategory(ProductCategoryName,Status)Values(@ProductCategoryName,@Status)";
                cmd.Parameters.AddWithValue("@ProductCategoryName", productCategoryName);
                cmd.Parameters.AddWithValue("@Status", (int)EntityStatus.Active);
                productCategoryId = Dal.RunSqlReturnId(cmd);
            }

            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);
            }

            return productCategoryId;
        }
        /// <summary>
        /// Inserts a category with a caller-supplied id and Active status, with no name check. An
        /// empty description becomes NULL.
        /// </summary>
        public static int CreateProductCategory(long productCategoryId, string productCategoryName, string productCategoryDescription)
        {

            int success = 0;


            try
            {

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.CommandText = "Insert Into ProductCategory(ProductCategoryId,ProductCategoryName,Status,ProductCategoryDescription)Values(@ProductCategoryId,@ProductCategoryName,@Status,@ProductCategoryDescription)";
                cmd.Parameters.AddWithValue("@ProductCategoryId", productCategoryId);
                cmd.Parameters.AddWithValue("@ProductCategoryName", productCategoryName);
                cmd.Parameters.AddWithValue("@Status", (int)EntityStatus.Active);

                if (string.IsNullOrEmpty(productCategoryDescription))
                {
                    cmd.Parameters.AddWithValue("@ProductCategoryDescription", DBNull.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@ProductCategoryDescription", productCategoryDescription);
                }
                success = Dal.RunSql(cmd);
            }

            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);
            }

            return success;
        }




        /// <summary>
        /// Unlike UpdateProduct, any active category with this name blocks the update, including
        /// the category being updated. The caller then gets that category's id instead of a RunSql
        /// result.
        /// </summary>
        public static long UpdateProductCategory(string productCategoryName, long productCategoryId)
        {

            long prodCatId = ValidateProductCategory(productCategoryName);
            if (prodCatId > 0)
            {
                return prodCatId;
            }


            try
            {

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.CommandText = "Update ProductCategory set ProductCategoryName = @ProductCategoryName  Where ProductCategoryId = @ProductCategoryId";
                cmd.Parameters.AddWithValue("@ProductCategoryName", productCategoryName);
                cmd.Parameters.AddWithValue("@ProductCategoryId", productCategoryId);

                return Dal.RunSql(cmd);

            }

            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);

            }

            return 0;
        }


        /// <summary>
        /// Returns the ProductCategoryId of the first active category whose name matches exactly,
        /// or 0 when there is no match, no such column or an exception. A NULL id makes
        /// Convert.ToInt64 throw, and that is logged and also gives 0.
        /// </summary>
        public static long ValidateProductCategory(string productCategoryName)
        {
            long productCategoryId = 0;
            SqlCeCommand cmd = new SqlCeCommand();
            try
            {

                cmd.CommandText = "Select * from ProductCategory where ProductCategoryName = @ProductCategoryName and Status = @Status";
                cmd.Parameters.AddWithValue("@ProductCategoryName", productCategoryName);
                cmd.Parameters.AddWithValue("@Status", (int)EntityStatus.Active);

                DataTable dt = Dal.RunSqlReturnData(cmd);

                if (dt.Rows.Count > 0)
                {
                    // Guards against a result that lacks the id column, so reading the row cannot
                    // fail on a missing column.
                    if (dt.Columns.Contains("ProductCategoryId"))
                    {
                        productCategoryId = Convert.ToInt64(dt.Rows[0]["ProductCategoryId"]);
                    }
                }


            }
            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);
            }


            return productCategoryId;
        }


        /// <summary>
        /// Returns the ProductId of the first product whose name matches, or 0 on no match or
        /// error. There is no status filter here, because the Products table has no Status column.
        /// </summary>
        public static long ValidateProduct(string productName)
        {

            long productId = 0;
            SqlCeCommand cmd = new SqlCeCommand();
            try
            {


                cmd.CommandText = "Select * from Products where ProductName = @ProductName";
                cmd.Parameters.AddWithValue("@ProductName", productName);

                DataTable dt = Dal.RunSqlReturnData(cmd);

                if (dt.Rows.Count > 0)
                {
                    if (dt.Columns.Contains("ProductId"))
                    {
                        productId = Convert.ToInt64(dt.Rows[0]["ProductId"]);
                    }
                }


            }
            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);
            }


            return productId;
        }


        /// <summary>
        /// Only products whose category is active are returned, and the inner join also leaves out
        /// products with no matching category row. It returns null if the query throws.
        /// </summary>
        public static DataTable GetAllProducts()
        {
            DataTable dt = null;


            try
            {

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.CommandText = "Select pd.ProductId,pd.ProductName,pc.ProductCategoryName,pd.PricePerUnit from Products pd inner join ProductCategory pc on pc.ProductCategoryId = pd.ProductCategoryId  where pc.Status = @Status";
                cmd.Parameters.AddWithValue("@Status", (int)EntityStatus.Active);

                dt = Dal.RunSqlReturnData(cmd);
            }
            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);


            }
            return dt;
        }


        /// <summary>
        /// Returns every active category row with all its columns, or null if the query throws.
        /// </summary>
        public static DataTable GetAllProductCategories()
        {
            DataTable dt = null;

            try
            {

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.CommandText = "Select * from ProductCategory where Status = @Status";
                cmd.Parameters.AddWithValue("@Status", (int)EntityStatus.Active);

                dt = Dal.RunSqlReturnData(cmd);
            }
            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);
            }

            return dt;
        }

        public static DataTable GetProductCategoryTable()
        {
            DataTable dt1 = null;
            try
            {
                // Returns all categories whatever their status, except rows named exactly
                // 'Select'. It returns null on error.
                dt1 = Dal.RunSqlReturnData(new SqlCeCommand() { CommandText = "Select * from ProductCategory  where ProductCategoryName not in ('Select')" });
            }
            catch (Exception ex)
            {
                ExceptionLogging.LogException(ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return dt1;
        }


        /// <summary>
        /// Builds the command inside try, but the query runs outside it, so an exception from
        /// Dal.RunSqlReturnData reaches the caller rather than being logged.
        /// </summary>
        public static DataTable GetProductTable()
        {
            SqlCeCommand cmd = new SqlCeCommand();
            try
            {
                cmd.CommandText = " Select *  from Products";
            }
            catch (Exception ex)
            {
                ExceptionLog.LogException(ex.Message);
            }

            return Dal.RunSqlReturnData(cmd);
        }

        /// <summary>
        /// UNION adds one row with ProductId 0 and the text 'Select Product' to the real products.
        /// It also removes duplicate rows, and the query sets no order.
        /// </summary>
        public static DataTable GetProductList()
        {
            SqlCeCommand cmd = new SqlCeCommand();
            try
            {
                cmd.CommandText = " Select 0 ProductId,'Select Product' ProductName,'Select Product' ProductDescription  union Select ProductId,ProductName,ProductDescription  from Products";
            }
            catch (Exception ex)
            {
                ExceptionLog.LogException(ex.Message);
            }

            return Dal.RunSqlReturnData(cmd);
        }


        /// <summary>
        /// Drops both tables and recreates them empty inside one transaction. DataImportSuccess
        /// becomes true only after the commit.
        /// </summary>
        public static bool DeleteAllProducts()
        {
            SqlCeCommand cmd = new SqlCeCommand();
            bool DataImportSuccess = false;
            SqlCeConnection conn = new SqlCeConnection();
            SqlCeTransaction trans = null;
            // Uses its own connection rather than Dal so that all four statements share one
            // transaction.
            try
            {
                conn.ConnectionString = ConnectionManager.GetConnnectionString();
                conn.Open();
                trans = conn.BeginTransaction();
                cmd.Transaction = trans;
                cmd.Connection = conn;

                // Categories are dropped before products. Both drops must succeed before either
                // table is created.
                cmd.CommandText = "Drop Table ProductCategory;";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "Drop Table Products";
                cmd.ExecuteNonQuery();

                // The recreated id columns are NOT NULL with no identity or default. Rows added
                // afterwards therefore need explicit ids, as CreateProduct and
                // CreateProductCategory supply.
                cmd.CommandText = "CREATE TABLE ProductCategory( [ProductCategoryId] [bigint] NOT NULL,[ProductCategoryIdNumber] [nvarchar](100) NULL,[ProductCategoryName] [nvarchar](100) NOT NULL,[ProductCategoryDescription] [nvarchar](500) NULL,[Status] [bit] NULL)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "CREATE TABLE Products ([ProductId] [bigint]  NOT NULL,[ProductIdNumber] [nvarchar](100) NULL,[ProductName] [nvarchar](100) NOT NULL,[ProductDescription] [nvarchar](500) NULL,[ProductCategoryId] [bigint] NOT NULL,[PricePerUnit] [money] NULL)";
                cmd.ExecuteNonQuery();
                trans.Commit();
                DataImportSuccess = true;
            }
            catch (Exception ex)
            {
                // trans stays null if opening the connection or starting the transaction failed,
                // so there is nothing to roll back.
                if (trans != null)
                {
                    trans.Rollback();
                }

                ExceptionLogging.LogException(ex.StackTrace + Environment.NewLine + ex.Message);

            }
            finally
            {
                // Closing in finally frees the connection on both success and failure.
                conn.Close();
            }

            return DataImportSuccess;
        }



        /// <summary>
        /// Sets the 'ProductAdd' setting to the string 'False'. It does not check whether the row
        /// exists, and nothing happens if it is missing.
        /// </summary>
        public static void DisableProductAddButton()
        {
            var cmd = new SqlCeCommand();
            try
            {
                cmd.CommandText = "Update Setting set Value = 'False' where [Key] ='ProductAdd'";

                Dal.RunSql(cmd);



            }
            catch (Exception ex)
            {

                ExceptionLog.LogException(ex.Message + Environment.NewLine + ex.Message);

            }
        }
        /// <summary>
        /// Sets the 'ProductUpload' setting to the string 'False' in the same way as
        /// DisableProductAddButton.
        /// </summary>
        public static void DiscardProductUpload()
        {
            var cmd = new SqlCeCommand();
            try
            {
                cmd.CommandText = "Update Setting set Value = 'False' where [Key] ='ProductUpload'";

                Dal.RunSql(cmd);



            }
            catch (Exception ex)
            {

                ExceptionLog.LogException(ex.Message + Environment.NewLine + ex.Message);

            }
        }

        /// <summary>
        /// Returns the stored 'ProductUpload' value as text, for example 'False' after
        /// DiscardProductUpload. An empty string means there is no such row or the query failed.
        /// </summary>
        public static string GetProductUploadStatus()
        {
            var cmd = new SqlCeCommand();

            string status = string.Empty;
            try      
            {
                cmd.CommandText = "Select Value from Setting where [Key] ='ProductUpload'";

                var table = Dal.RunSqlReturnData(cmd);

                // Only the first matching row is read. With no rows the method keeps the empty
                // default.
                if (table.Rows.Count > 0)
                {
                    status = table.Rows[0]["Value"].ToString();  
                }

            }
            catch (Exception ex)
            {

                ExceptionLog.LogException(ex.Message + Environment.NewLine + ex.Message);

            }
            return status;
        }

        /// <summary>
        /// Reads the 'ProductAdd' setting in the same way as GetProductUploadStatus. It returns an
        /// empty string when there is no row or the query throws.
        /// </summary>
        public static string GetProductAddStatus()
        {

            
            var cmd = new SqlCeCommand();

            string status = string.Empty;
            try
            {
                cmd.CommandText = "Select Value from Setting where [Key] ='ProductAdd'";

                var table = Dal.RunSqlReturnData(cmd);

                if (table.Rows.Count > 0)
                {
                    status = table.Rows[0]["Value"].ToString();
                }

            }
            catch (Exception ex)
            {

                ExceptionLog.LogException(ex.Message + Environment.NewLine + ex.Message);

            }
            return status;
        }

       
    }
}
