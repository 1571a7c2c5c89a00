-- The default receipt template: tb_Template.Content holds the FRX XML of receipt.frx beside this file.
INSERT INTO tb_Template (Id, Title, Content, IsDefault)
VALUES ('00000000-0000-0000-0000-0000000000f1', '默认收据', CAST(readfile('receipt.frx') AS TEXT), 'True');
